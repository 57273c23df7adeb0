/*
 * Moves the enemy downward at a constant speed. Once it has become visible, it throws a bone every
 * shotDelay seconds at the player's position at the moment of throwing.
 */
using UnityEngine;

public class SkellterBehaviour : MonoBehaviour {
    public float speed;
    public float shotDelay;
    public GameObject bone;
    private float nextShot;
    private bool allowedToShoot;

    // Use this for initialization
    void Start () {
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, speed * -1);

        nextShot = Time.time + shotDelay;
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing is thrown before OnBecameVisible first runs, even if the timer has already
		// expired.
		if (Time.time > nextShot && allowedToShoot) {
            Shoot();
        }
	}

    void OnBecameVisible() {
        allowedToShoot = true;
    }

    private void Shoot() {
        nextShot = Time.time + shotDelay;

        GameObject boneClone = Instantiate(bone, transform.position, Quaternion.identity) as GameObject;
        boneClone.transform.parent = transform.parent;

        BoneBehaviour boneObj = boneClone.GetComponent<BoneBehaviour>();
        // This needs an active GameObject named "player" at every throw.
        Vector2 playerPos = GameObject.Find("player").transform.position;

        // The bone heads for this fixed point. It does not track the player after it is thrown.
        boneObj.SetEndPoint(playerPos);
    }
}
