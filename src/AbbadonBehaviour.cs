/*
 * Runs a boss that slides down from above the screen, stops once its top edge is on-screen, then
 * moves back and forth horizontally while firing. Start sets the downward velocity and the two
 * timers. Update runs the fire timers, the arrival check and the side-to-side patrol each frame.
 * CreateBullets and Deathwave spawn projectiles under the boss's parent and configure them through
 * ShotBehaviour.
 */
using System;
using UnityEngine;

public class AbbadonBehaviour : MonoBehaviour {

    public GameObject bullet;
    public GameObject wave;
    public float shootingDelay;
    public float waveDelay;
    private float nextShot;
    private float nextWave;
    public int bulletSpeed;
    public int bulletDamage;
    public int initialSpeed;
    private bool reachedPosition;
    private Vector2 endPosition;
    public float speed;
    private float initialZ;

    // Use this for initialization
    void Start() {
        // Neither attack can fire before arrival, since both branches in Update also require
        // reachedPosition.
        nextShot = Time.time + shootingDelay;
        nextWave = Time.time + waveDelay;

        GetComponent<Rigidbody2D>().velocity = new Vector2(0, initialSpeed * -1);

        initialZ = transform.position.z;
    }

    // Update is called once per frame
    void Update() {
        // The volley wins when both timers are due, so a wave only fires on a frame with no
        // volley.
        if (reachedPosition && nextShot < Time.time) {
            nextShot = Time.time + shootingDelay;
            CreateBullets(new float[] { GameManager.DirectionToAngle(Direction.Down), -135f, -45f });
        } else if (reachedPosition && nextWave < Time.time) {
            nextWave = Time.time + waveDelay;
            // Pushing nextShot back gives the wave a full shootingDelay before the next
            // three-bullet volley.
            nextShot = Time.time + shootingDelay;
            Deathwave();
        }

        // Go to the position on-screen it should go to
        if (!reachedPosition) {
            // Arrival means the renderer's top edge (centre plus half its height) has dropped
            // below the world y of the screen's top edge.
            if (transform.position.y + (0.5f * gameObject.GetComponent<Renderer>().bounds.size.y) < Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height)).y) {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                reachedPosition = true;

                // The first patrol target is 80% of the screen width, kept at the boss's current
                // height.
                endPosition = Camera.main.ScreenToWorldPoint(new Vector2((Screen.width * 0.8f), 0));
                endPosition.y = transform.position.y;
            }
        }

        if (reachedPosition) {
            // Move the boss horizontally
            float step = speed * Time.deltaTime;
            transform.position = Vector2.MoveTowards(transform.position, endPosition, step);
            // Assigning a Vector2 to position sets z to 0, so the original z is written back.
            transform.position = new Vector3(transform.position.x, transform.position.y, initialZ);

            // When the next step would land on the target, the target is mirrored across the
            // screen centre. With a 1000-pixel-wide screen, a boss at screen x 800 next heads to x
            // 200.
            if (Vector2.MoveTowards(transform.position, endPosition, step) == endPosition) {
                Vector2 screenPoint = Camera.main.WorldToScreenPoint(transform.position);

                endPosition = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width - screenPoint.x, screenPoint.y));
            }
        }
    }

    private void CreateBullets(float[] angles) {
        Vector2 position = transform.position;

        foreach (float angle in angles) {
            GameObject bulletClone = Instantiate(bullet, position, Quaternion.identity) as GameObject;

            // Bullets share the boss's parent rather than becoming its children, so they do not
            // move with the boss.
            bulletClone.transform.parent = transform.parent;

            ShotBehaviour shot = bulletClone.GetComponent<ShotBehaviour>();
            shot.SetAngle(angle);
            shot.SetSpeed(bulletSpeed);
            shot.SetDamage(bulletDamage);

        }
    }

    private void Deathwave() {
        float[] excludedWave = new float[] { -140, -40 };
        // Random.Range with int bounds excludes the maximum, so index 0 or 1 is picked.
        float chosenAngle = excludedWave[UnityEngine.Random.Range(0, 2)];

        Vector2 position = transform.position;

        // The sprite's z rotation is 90 minus the angle's magnitude: -140 gives -50 degrees and
        // -40 gives 50.
        GameObject bulletClone = Instantiate(wave, position, Quaternion.Euler(0f, 0f, 90 - Mathf.Abs(chosenAngle))) as GameObject;

        bulletClone.transform.parent = transform.parent;

        ShotBehaviour shot = bulletClone.GetComponent<ShotBehaviour>();
        shot.SetAngle(chosenAngle);
        shot.SetSpeed(bulletSpeed);
        shot.SetDamage(bulletDamage);

    }
}
