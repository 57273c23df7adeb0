/*
 * Drives a hand through one attack cycle at a time, using flags as a state machine checked in
 * order in Update. Attack records the resting position and enters stage 1. Stage 1 lowers the hand
 * to 40% of the screen height, then holds for holdTime. Stage 2 slides it off-screen sideways.
 * Stage 3 sweeps it to screen centre at attackSpeed. Stages 4 and returning bring it back to the
 * stored position and schedule the next attack after attackDelay.
 */
using UnityEngine;

public class ConflagratorHands : MonoBehaviour {
    public Direction attackDirection;
    public float attackDelay;
    public float holdTime;
    private float nextAttack;
    private float holdUntil;
    public int attackSpeed;
    /// <summary>
    /// Captured at each attack start, so every cycle returns to where that attack began.
    /// </summary>
    private Vector2 defaultPosition;
    private float initialZ;
    private bool attacking = false;
    private bool attackStage1 = false;
    private bool attackStage2 = false;
    private bool attackStage3 = false;
    private bool attackStage4 = false;
    private bool returning = false;

    // Use this for initialization
    void Start() {
        initialZ = transform.position.z;

        nextAttack = Time.time + attackDelay;
    }

    // Update is called once per frame
    void Update() {
        // Decide if we should start an attack
        if (!attacking && Time.time > nextAttack) {   
            Attack();
        } else if (attacking && attackStage1) {
            // All stages except the sweep move at a fixed 2 world units per second.
            float step = 2 * Time.deltaTime;
            Vector2 endPoint = Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height * 0.4f));
            // Keeping the current x makes this stage purely vertical.
            endPoint.x = transform.position.x;

            transform.position = Vector2.MoveTowards(transform.position, endPoint, step);
            transform.position = new Vector3(transform.position.x, transform.position.y, initialZ);

            if (Vector2.MoveTowards(transform.position, endPoint, step) == endPoint) {
                // The hold timer starts only once stage 1 arrives, so the delay is measured from
                // reaching the low position.
                holdUntil = Time.time + holdTime;
                attackStage1 = false;
                attackStage2 = true;
            }
        } else if (attacking && attackStage2) {
            float step = 2 * Time.deltaTime;
            Vector2 endPoint;

            // Decide where to attack, depending on the chosen direction
            if (attackDirection == Direction.Left) {
                // Left sends the hand half a screen width beyond the right edge. Any other
                // direction sends it just under half a width beyond the left edge.
                endPoint = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 1.5f, 0));
            } else {
                endPoint = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * -0.495f, 0));
            }
            endPoint.y = transform.position.y;
            
            // While holding, the hand stays still, but z is still reset and the arrival check
            // still runs.
            if (Time.time > holdUntil) {
                transform.position = Vector2.MoveTowards(transform.position, endPoint, step);
            }
            
            transform.position = new Vector3(transform.position.x, transform.position.y, initialZ);

            if (Vector2.MoveTowards(transform.position, endPoint, step) == endPoint) {
                attackStage2 = false;
                attackStage3 = true;
            }
        } else if (attacking && attackStage3) {
            float step = attackSpeed * Time.deltaTime;
            Vector2 endPoint;


            // The sweep target is the horizontal screen centre, at the hand's current height.
            endPoint = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 0.5f, 0));

            endPoint.y = transform.position.y;

            transform.position = Vector2.MoveTowards(transform.position, endPoint, step);
            transform.position = new Vector3(transform.position.x, transform.position.y, initialZ);

            if (Vector2.MoveTowards(transform.position, endPoint, step) == endPoint) {
                attackStage3 = false;
                attackStage4 = true;
            }
        } else if (attacking && attackStage4) {
            float step = 2 * Time.deltaTime;
            // Only x moves here; the vertical return to defaultPosition happens in the returning
            // stage.
            Vector2 endPoint = new Vector2(defaultPosition.x, transform.position.y);
            endPoint.y = transform.position.y;
            
            transform.position = Vector2.MoveTowards(transform.position, endPoint, step);
            transform.position = new Vector3(transform.position.x, transform.position.y, initialZ);

            if (Vector2.MoveTowards(transform.position, endPoint, step) == endPoint) {
                attackStage4 = false;
                returning = true;
            }
        } else if (attacking && returning) {
            float step = 2 * Time.deltaTime;
            Vector2 endPoint = defaultPosition;
            transform.position = Vector2.MoveTowards(transform.position, endPoint, step);
            transform.position = new Vector3(transform.position.x, transform.position.y, initialZ);

            if (Vector2.MoveTowards(transform.position, endPoint, step) == endPoint) {
                returning = false;
                attacking = false;
                // The next attack is timed from the end of the return, not from the start of the
                // attack.
                nextAttack = Time.time + attackDelay;
            }
        }
    }

    void Attack() {
        // Captured before any stage moves the hand.
        defaultPosition = transform.position;
        attacking = true;
        attackStage1 = true;
        attackStage2 = false;
        attackStage3 = false;
        attackStage4 = false;
        returning = false;
    }
}
