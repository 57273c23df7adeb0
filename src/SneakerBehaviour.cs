using UnityEngine;

/// <summary>
/// Falls until it comes into view, then charges through the player's position and on off screen.
/// </summary>
public class SneakerBehaviour : MonoBehaviour {

    public int chargeSpeed;
    public int defaultSpeed;
    private bool isCharging;
    private Vector2 endPoint;
    private float originalZ;

	// Use this for initialization
	void Start () {
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, defaultSpeed * -1);
        originalZ = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
        // Charging uses chargeSpeed. defaultSpeed only sets the drop before it is seen.
        float step = chargeSpeed * Time.deltaTime;

		if (isCharging) {
            Vector3 newPos = Vector2.MoveTowards(transform.position, endPoint, step);
            newPos.z = originalZ;
            transform.position = newPos;
        }
	}

    void OnBecameVisible() {
        isCharging = true;

        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

        Vector2 playerPos = GameObject.Find("player").transform.position;
        if (transform.position.x <= playerPos.x) {
            endPoint.x = 100f;
        } else {
            endPoint.x = -100f;
        }

        // Extends the line from the sneaker through the player out to x = ±100, or straight on to
        // y = ±100 when both share the same x.
        if (transform.position.x == playerPos.x) {
            endPoint = new Vector2(playerPos.x, playerPos.y < transform.position.y ? -100f : 100f);
        } else {
            endPoint.y = ((playerPos.y - transform.position.y) / (playerPos.x - transform.position.x)) * (endPoint.x - playerPos.x) + playerPos.y;
        }


        // The sprite is turned so that its up axis points away from the player.
        transform.rotation = Quaternion.LookRotation(Vector3.forward, (Vector2)transform.position - playerPos);

        // A 10-second lifetime limit is a fallback in case it never leaves the screen.
        Destroy(gameObject, 10);

    }

    void OnBecameInvisible() {
        Destroy(gameObject, 5);
    }
}
