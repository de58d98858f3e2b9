// Plain stand-in of the Unity engine for running the scripts in src/ here: colliders as
// axis-aligned boxes centred on their object, the character controller and rigid bodies.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        internal virtual Vector3 box => Vector3.one;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 box => size;
    }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }
        // Radius 0.5 and height 2.
        internal override Vector3 box => new Vector3(1, 2, 1);

        /// <summary>
        /// Nothing blocks the motion here: only y = 0 stops it, and each solid overlap is reported
        /// as a hit. Unity's controller stops at or slides along colliders.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
            foreach (Collider other in Host.Live<Collider>())
                if (other.gameObject != gameObject && other.enabled && !other.isTrigger && Host.Overlap(this, other))
                    Host.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = other, moveDirection = motion.normalized });
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public Vector3 moveDirection;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool isKinematic;
        public bool useGravity = true;
        internal Vector3 force;

        public Vector3 position { get => transform.position; set => transform.position = value; }
        public void MovePosition(Vector3 position) => this.position = position;
        /// <summary>Counts in the next physics step.</summary>
        public void AddForce(Vector3 force) => this.force += force;
    }
}
