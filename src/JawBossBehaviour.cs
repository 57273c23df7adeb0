/*
 * Runs a boss that descends until its top edge is on-screen, then patrols horizontally between
 * mirrored screen positions. It alternates a three-bullet volley with a pair of straight-down
 * shots. Start sets the downward velocity and the timers. Update fires whichever attack is due,
 * detects arrival and moves the boss. CreateBullets and NippleShot spawn projectiles from the
 * bottom edge of the renderer.
 */
using UnityEngine;

public class JawBossBehaviour : MonoBehaviour {

    public GameObject bullet;
    public GameObject nippleShot;
    public float shootingDelay;
    public float nippleShotDelay;
    private float nextShot;
    private float nextNippleShot;
    public int bulletSpeed;
    public int bulletDamage;
    public int initialSpeed;
    private bool reachedPosition;
    private Vector2 endPosition;
    public float speed;
    private float initialZ;

    // Use this for initialization
    void Start () {
        nextShot = Time.time + shootingDelay;
        nextNippleShot = Time.time + nippleShotDelay;

        GetComponent<Rigidbody2D>().velocity = new Vector2(0, initialSpeed * -1);

        initialZ = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
        if (reachedPosition && nextShot < Time.time) {
            nextShot = Time.time + shootingDelay;
            // The three angles are sent to ShotBehaviour.SetAngle for each bullet.
            CreateBullets(new float[] { GameManager.DirectionToAngle(Direction.Down), -135f, -45f });
            // Delaying the paired shot after every volley keeps the two attacks from firing back
            // to back.
            nextNippleShot = Time.time + nippleShotDelay;
        } else if (reachedPosition && nextNippleShot < Time.time) {
            nextNippleShot = Time.time + nippleShotDelay;
            NippleShot();
        }

        // Go to the position on-screen it should go to
        if (!reachedPosition) {
            // The renderer's top edge (centre plus half its height) must be below the screen top
            // in world space.
            if (transform.position.y + (0.5f * gameObject.GetComponent<Renderer>().bounds.size.y) < Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height)).y) {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                reachedPosition = true;

                // The first patrol target is 80% of the screen width, at the boss's current
                // height.
                endPosition = Camera.main.ScreenToWorldPoint(new Vector2((Screen.width * 0.8f), 0));
                endPosition.y = transform.position.y;

                // Resetting here makes the first volley wait a full shootingDelay after arrival
                // rather than after Start.
                nextShot = Time.time + shootingDelay;
            }
        }

        if (reachedPosition) {
            // Move the boss horizontally
            float step = speed * Time.deltaTime;
            transform.position = Vector2.MoveTowards(transform.position, endPosition, step);
            // Restores z, which the Vector2 assignment above set to 0.
            transform.position = new Vector3(transform.position.x, transform.position.y, initialZ);

            if (Vector2.MoveTowards(transform.position, endPosition, step) == endPosition) {
                Vector2 screenPoint = Camera.main.WorldToScreenPoint(transform.position);

                // The next target mirrors the current screen x across the centre: on a 1000-pixel
                // screen, x 800 becomes 200.
                endPosition = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width-screenPoint.x, screenPoint.y));
             }
        }
    }

    private void CreateBullets(float[] angles) {
        Vector2 position = transform.position;
        // Offset the spawn position downwards
        position.y -= (0.5f * gameObject.GetComponent<Renderer>().bounds.size.y);

        foreach (float angle in angles) {
            GameObject bulletClone = Instantiate(bullet, position, Quaternion.identity) as GameObject;

            bulletClone.transform.parent = transform.parent;

            ShotBehaviour shot = bulletClone.GetComponent<ShotBehaviour>();
            shot.SetAngle(angle);
            shot.SetSpeed(bulletSpeed);
            shot.SetDamage(bulletDamage);

        }
    }

    public void NippleShot() {
        // Each offset is a fraction of the renderer width, measured from its centre.
        float[] offsets = new float[] { 0.2f, -0.2f };

        foreach (float offset in offsets) {
            Vector2 position = transform.position;
            // Offset the spawn position downwards
            position.y -= (0.5f * gameObject.GetComponent<Renderer>().bounds.size.y);
            // With a renderer 5 units wide, the two shots spawn 1 unit right and 1 unit left of
            // centre.
            position.x += offset * gameObject.GetComponent<Renderer>().bounds.size.x;
            GameObject bulletClone = Instantiate(nippleShot, position, Quaternion.identity) as GameObject;

            bulletClone.transform.parent = transform.parent;

            ShotBehaviour shot = bulletClone.GetComponent<ShotBehaviour>();
            shot.SetDirection(Direction.Down);
            shot.SetSpeed(bulletSpeed);
            shot.SetDamage(bulletDamage);
        }
    }
}
