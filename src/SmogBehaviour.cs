/*
 * Moves downward at speed. When destroyed before the game ends, it leaves behind a toxin
 * projectile under the same parent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SmogBehaviour : MonoBehaviour {

    public GameObject toxin;
    public int speed;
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
            GameObject toxinClone = Instantiate(toxin, transform.position, Quaternion.identity) as GameObject;

            toxinClone.transform.parent = transform.parent;

            ShotBehaviour shot = toxinClone.GetComponent<ShotBehaviour>();
            // The toxin is given the down direction's angle and the smog's own speed. Its damage
            // is left as the prefab sets it.
            shot.SetAngle(GameManager.DirectionToAngle(Direction.Down));
            shot.SetSpeed(speed);
        }
    }

    /// <summary>
    /// Blocks the spawn in the OnDestroy that runs during application shutdown.
    /// </summary>
    void OnApplicationQuit() {
        canSpawn = false;
    }
}
