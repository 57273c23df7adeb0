/*
 * Spawns copies of the powerup prefab at a random horizontal point within the middle 80% of the
 * screen, at this spawner's own height and depth. The first spawn comes ten seconds after start,
 * and each later one after a random delay.
 */
using UnityEngine;

public class PowerupSpawner : MonoBehaviour
{
    public int minSpawnDelay, maxSpawnDelay;
    public GameObject powerup;

    private float nextSpawn = 0;
    // Use this for initialization
    void Start()
    {
        nextSpawn = Time.time + 10;

    }

    // Update is called once per frame
    void Update()
    {
        if (nextSpawn < Time.time)
        {
            SpawnPowerup();
        }
    }

    private void SpawnPowerup()
    {
        // Random.Range with int arguments excludes the maximum, so the delay runs from
        // minSpawnDelay to maxSpawnDelay - 1 seconds.
        nextSpawn = Time.time + Random.Range(minSpawnDelay, maxSpawnDelay);
        Vector3 spawnLocation = (Camera.main.ScreenToWorldPoint(
            new Vector3(Random.Range(0.1f * Screen.width, 0.9f * Screen.width),
                0,
                0)
        ));
        spawnLocation.y = transform.position.y;
        spawnLocation.z = transform.position.z;
        GameObject newPowerup = (GameObject)Instantiate(powerup, spawnLocation, Quaternion.identity);
        // The powerup becomes a sibling of the spawner under the same parent.
        newPowerup.transform.parent = this.transform.parent;
    }
}
