/*
 * Moves the player and drives its turn animation. On Android a finger drag moves the transform
 * directly; elsewhere the Horizontal and Vertical axes set the Rigidbody2D velocity. Each frame
 * the sign of the horizontal movement sets two Animator bools, and the final position is clamped
 * into the main camera's view.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour
{
    private Vector2 direction;
    private Animator anim;

    private bool turningLeft = false;
    private bool turningRight = false;

    public float keyboardSpeed;
    public float speedMultiplier = 2;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    /// <summary>
    /// Reference screen width in pixels; scaling touch deltas by originalWidth / Screen.width makes
    /// a drag cover the same world distance on any screen width.
    /// </summary>
    private float originalWidth = 540;

    // Update is called once per frame
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Moved && Input.touches[0].deltaTime > 0.0f)
            {
                direction = Input.touches[0].deltaPosition * (Time.deltaTime / Input.touches[0].deltaTime) * (originalWidth / Screen.width);
                transform.Translate(direction / 100 * speedMultiplier);

                turningRight = (direction.x > 0.0f) ? true : false;
                turningLeft = (direction.x < 0.0f) ? true : false;
            }
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(
                Input.GetAxis("Horizontal") * keyboardSpeed,
                Input.GetAxis("Vertical") * keyboardSpeed
                );

            turningRight = (Input.GetAxis("Horizontal") > 0.0f) ? true : false;
            turningLeft = (Input.GetAxis("Horizontal") < 0.0f) ? true : false;
        }

        if (turningRight)
        {
            anim.SetBool("isTurningLeft", false);
            anim.SetBool("isTurningRight", true);
        }
        else if (turningLeft)
        {
            anim.SetBool("isTurningRight", false);
            anim.SetBool("isTurningLeft", true);
        }
        else
        {
            anim.SetBool("isTurningRight", false);
            anim.SetBool("isTurningLeft", false);
        }

        // Clearing the flags means a frame with no moving touch reports no turn.
        turningRight = false;
        turningLeft = false;

        // Converting to viewport space, clamping to 0..1 and converting back keeps the player
        // inside the camera view for both kinds of input.
        Vector3 viewPos = Camera.main.WorldToViewportPoint(transform.position);
        viewPos.x = Mathf.Clamp01(viewPos.x);
        viewPos.y = Mathf.Clamp01(viewPos.y);
        transform.position = Camera.main.ViewportToWorldPoint(viewPos);
    }
}
