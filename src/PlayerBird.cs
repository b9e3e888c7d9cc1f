/*
 * Moves the player with a CharacterController each frame and publishes its state through static
 * fields. A jump press sets isjump; on the next grounded Update the bird gets upward speed
 * jumpSpeed, plays a sound and sets CameraMove.isrun. While airborne, horizontal speed follows
 * device tilt. RoadManager reads birdY and RoadItem reads isUp.
 */
using UnityEngine;

public class PlayerBird : MonoBehaviour
{
    public float speed = 6.0f;
    public float jumpSpeed = 8.0f;
    public float gravity = 1f;
    private Vector3 moveDirection = Vector3.zero;

    public static float birdY;

    public bool isjump;

    public static bool isOnGround;
    public static bool isUp;
    public UIButton jumpBtn;
    // Use this for initialization
    void Start()
    {
        isjump = false;
        isOnGround = false;

        // jumpClick ignores isPressed, so both the press and the release set isjump.
        UIEventListener.Get(jumpBtn.gameObject).onPress = jumpClick;
    }
    // Update is called once per frame
    void Update()
    {
        // While stopped or over, position and the static fields stay frozen.
        if (CameraMove.isStop || CameraMove.isGameover)
            return;
        birdY = transform.localPosition.y;

        CharacterController controller = GetComponent<CharacterController>();

        if (controller.isGrounded)
        {
            isOnGround = true;
           
            // Horizontal motion is zero on the ground; TransformDirection and speed act on a zero
            // vector and leave it zero.
            moveDirection = Vector3.zero;
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            if (isjump)
            {
                MusicControl.instance.PlayRelease();
                CameraMove.isrun = true;
                moveDirection.y = jumpSpeed;
                isjump = false;
            }
        }
        else
        {
            // A press made while airborne is cleared here, so jumps do not queue until landing.
            isjump = false;
            isOnGround = false;
            // Tilt times 3 drives x, while y keeps last frame's value so gravity accumulates.
            moveDirection = new Vector3(Input.acceleration.x * 3f, moveDirection.y, 0);
        }
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
        // isUp is true only while the controller is moving up; platforms use it to let the bird
        // pass through from below.
        if (controller.velocity.y > 0)
        {
            isUp = true;
        }
        else
        {
            isUp = false;
        }
    }
    public void jumpClick(GameObject go, bool isPressed)
    {
        isjump = true;
    }
}
