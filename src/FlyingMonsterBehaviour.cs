/*
 * Repeats a cycle of choosing a goal, moving there, waiting, then firing one shot. Update picks
 * the goal when the monster is neither moving nor shooting. Move runs until arrival, then switches
 * to shooting. Shoot waits shotDelay, fires only if the monster has become visible, then clears
 * isShooting so the next goal is picked.
 */
using System;
using UnityEngine;

public class FlyingMonsterBehaviour : MonoBehaviour {

    private bool isMoving;
    public float lastMoved;
    public float minYDistance;
    public float maxYDistance;

    private Vector2 goalPosition;
    private bool isShooting;
    private float shootingStarted;
    public GameObject bullet;
    public Direction shotDirection;
    public int bulletSpeed;
    public int bulletDamage;
    public float moveSpeed = 2;
    public float shotDelay = 1.5f;
    private float zPosition;
    private bool allowedToShoot;

    // Use this for initialization
    void Start () {
        isMoving = false;
        isShooting = false;
        zPosition = transform.position.z;
    }
	
	// Update is called once per frame
	void Update () {
        // Choose a destination
		if (!isMoving && !isShooting) {
            isMoving = true;
            // A monster right of world x 0 targets 10–40% of the screen width; otherwise it
            // targets 60–90%, so each leg crosses sides.
            if (transform.position.x > 0) {
                goalPosition = Camera.main.ScreenToWorldPoint(new Vector2(UnityEngine.Random.Range(Screen.width * 0.1f, Screen.width * 0.4f), UnityEngine.Random.Range(minYDistance, maxYDistance)));
            } else {
                goalPosition = Camera.main.ScreenToWorldPoint(new Vector2(UnityEngine.Random.Range(Screen.width * 0.6f, Screen.width * 0.9f),0));
            }
            // Apply global Y value
            goalPosition.y = transform.position.y - UnityEngine.Random.Range(minYDistance, maxYDistance);
        }

        // Move towards the chosen destination
        if (isMoving && !isShooting) {
            Move();
        }

        // Shoot bullets
        if (isShooting) {
            Shoot();
        }
	}

    void OnBecameVisible() {
        allowedToShoot = true;
    }

    void Move() {
        float step = moveSpeed * Time.deltaTime;
        transform.position = Vector2.MoveTowards(transform.position, goalPosition, step);

        // Arrival is detected when the next step would land on the goal. The shooting wait starts
        // at that moment.
        if (Vector2.MoveTowards(transform.position, goalPosition, step) == goalPosition) {
            isMoving = false;
            isShooting = true;
            shootingStarted = Time.time;
        }

        // Restores z, which the Vector2 assignment above set to 0.
        transform.position = new Vector3(transform.position.x, transform.position.y, zPosition);
    }

    void Shoot() {
        if (Time.time > shootingStarted + shotDelay) {
            // allowedToShoot is set on first becoming visible and never cleared. A cycle that ends
            // before that fires nothing.
            if (allowedToShoot) {
                CreateShot();
            }
            isShooting = false;
        }
    }

    private void CreateShot() {
        GameObject bulletClone = Instantiate(bullet, transform.position, Quaternion.identity) as GameObject;

        bulletClone.transform.parent = transform.parent;

        ShotBehaviour shot = bulletClone.GetComponent<ShotBehaviour>();
        shot.SetDirection(shotDirection);
        shot.SetSpeed(bulletSpeed);
        shot.SetDamage(bulletDamage);
    }
}
