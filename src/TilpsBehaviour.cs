/*
 * Moves downward at speed. When destroyed before the game ends, it spawns two tadpoles at its own
 * height.
 */
using UnityEngine;

public class TilpsBehaviour : MonoBehaviour {
    public int speed;
    public GameObject tadPole;
    bool canSpawn = true;

    // Use this for initialization
    void Start () {
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, speed * -1);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnDestroy() {
        if (canSpawn && !GameManager.GameEnded()) {
            Vector3 position = transform.position;
            Vector2 bounds = gameObject.GetComponent<Renderer>().bounds.size;
            // The tadpoles sit at 20% and 80% across the renderer width. For a 2-unit-wide body at
            // x 0, they appear at -0.6 and 0.6.
            Vector3 tadLeft = new Vector3(position.x - (bounds.x / 2) + (0.2f * bounds.x), position.y, position.z);
            Vector3 tadRight = new Vector3(position.x - (bounds.x / 2) + (0.8f * bounds.x), position.y, position.z);
            // No parent is passed, so the tadpoles are placed at the scene root rather than under
            // this object's parent.
            Instantiate(tadPole, tadLeft, Quaternion.identity);
            Instantiate(tadPole, tadRight, Quaternion.identity);
        }
    }

    /// <summary>
    /// Blocks the tadpole spawn in the OnDestroy that runs during application shutdown.
    /// </summary>
    void OnApplicationQuit() {
        canSpawn = false;
    }
}
