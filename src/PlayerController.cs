/*
 * Moves a CharacterController relative to the camera's flattened forward and right, turns it to
 * face that motion, and adds gravity and jumping as the vertical part of the move. The animator
 * speed is 0 when idle, 1 when walking empty-handed and 2 when carrying a piece.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float horizontalMov;
    private float verticalMov;
    CharacterController player;
    public PickUpPieces pick;
    private Vector3 playerInput;
    public float speed;
    public float gravity;
    private float fallVelocity;
    public float jumpForce;
    public Animator playerAnimatorController; 

    [SerializeField] private Camera mainCamera;
    private Vector3 camForward;
    private Vector3 camRight;
    private Vector3 movPlayer;

    void Start()
    {
        player = GetComponent<CharacterController>();
    }

    void Update()
    {
        horizontalMov = Input.GetAxis("Horizontal");
        verticalMov = Input.GetAxis("Vertical");

        if (horizontalMov == 0 && verticalMov == 0)
        {
            playerAnimatorController.SetFloat("speed", 0);
        }
        else if (pick.PickedObjet == null)
        {
            playerAnimatorController.SetFloat("speed", 1);
        }
        else
        {
            playerAnimatorController.SetFloat("speed", 2);
        }

        playerInput = new Vector3(horizontalMov, 0, verticalMov);
        // Clamping keeps diagonals from being faster: (1,0,1) has length about 1.41 and becomes
        // about (0.71,0,0.71).
        playerInput = Vector3.ClampMagnitude(playerInput, 1);

        CamDirection();

        movPlayer = playerInput.x * camRight + playerInput.z * camForward;

        movPlayer = movPlayer * speed;

        // Facing is set before gravity adds a vertical part, so the player stays upright.
        player.transform.LookAt(player.transform.position + movPlayer);

        SetGravity();

        PlayerJump();

        player.Move(movPlayer * Time.deltaTime);
    }

    void CamDirection()
    {
        camForward = mainCamera.transform.forward;
        camRight = mainCamera.transform.right;

        // Zeroing y and renormalizing keeps a tilted camera from slowing or lifting the player.
        camForward.y = 0;
        camRight.y = 0;

        camForward = camForward.normalized;
        camRight = camRight.normalized;
    }

    void SetGravity()
    {
        if (player.isGrounded)
        {
            // While grounded, fall speed resets to one frame of gravity, a small downward push
            // that keeps the controller touching the ground.
            fallVelocity = -gravity * Time.deltaTime;
            movPlayer.y = fallVelocity;
        }
        else
        {
            fallVelocity -= gravity * Time.deltaTime;
            movPlayer.y = fallVelocity;
        }

        
    }

    void PlayerJump()
    {
        // Runs after SetGravity, so the jump overrides that frame's downward speed.
        if (player.isGrounded && Input.GetKeyDown(KeyCode.Space))
        {
            fallVelocity = jumpForce;
            movPlayer.y = fallVelocity;
        }
    }
}
