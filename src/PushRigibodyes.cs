/*
 * Sets the horizontal velocity of non-kinematic rigidbodies the controller walks into to pushForce
 * divided by their mass.
 */
using UnityEngine;
public class PushRigibodyes : MonoBehaviour
{
    public float pushForce;
    private float targetMass;

    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Rigidbody body= hit.collider.attachedRigidbody;

        if(body==null || body.isKinematic) { return; }
        // Skips hits while moving mostly downward, such as landing on top of the body.
        if (hit.moveDirection.y < -0.3f) { return; } 

        targetMass= body.mass;

        Vector3 pushdir=new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
        body.velocity = pushdir * pushForce / targetMass;
    }
}
