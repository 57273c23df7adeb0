/*
 * Spawns the powerup prefab where this object is destroyed, under the same parent, unless the game
 * has ended.
 */
using UnityEngine;

public class EliteBehaviour : MonoBehaviour {

    public GameObject powerup;
    bool canSpawn = true;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnDestroy() {
        if (canSpawn && !GameManager.GameEnded()) {
            GameObject powerupClone = Instantiate(powerup, transform.position, Quaternion.identity) as GameObject;

            powerupClone.transform.parent = transform.parent;
        }
    }

    /// <summary>
    /// Objects are destroyed during shutdown, so this flag keeps that OnDestroy from spawning a
    /// powerup.
    /// </summary>
    void OnApplicationQuit() {
        canSpawn = false;
    }
}
