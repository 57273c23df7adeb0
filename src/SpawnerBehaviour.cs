/*
 * Runs a level's enemy waves. Start resets GameManager and loads the waves; level 0 loads a
 * survival set and gets a total of 9999. Update waits until GameManager reports no enemies, then
 * after spawnDelay seconds spawns the next wave and passes the new count to GameManager. Each wave
 * is a grid of enemy codes placed above the top edge of the screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnerBehaviour : MonoBehaviour
{
    public float spawnDelay = 5;

    public GameObject[] enemies;

    private float nextSpawn;

    private List<Wave> waves;
    private int wavesSpawned;

    /// <summary>
    /// Set when the field first empties, so the delay is timed from that moment rather than from
    /// the previous spawn.
    /// </summary>
    private bool nextWaveScheduled;
    // Use this for initialization
    void Start()
    {
        GameManager.Reset();
        nextSpawn = Time.time + spawnDelay;

        wavesSpawned = 0;

        if (GameManager.GetLevel() == 0) //Special level 0, endless survival
        {
            waves = GameManager.LoadSurvival();
            GameManager.SetTotalWaves(9999);
        }
        else
        {
            waves = GameManager.LoadLevel(GameManager.GetLevel());
            GameManager.SetTotalWaves(waves.Count);
        }

        GameManager.SetCurrentWave(wavesSpawned);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.NoMoreEnemies() && !nextWaveScheduled)
        {
            nextSpawn = Time.time + spawnDelay;
            nextWaveScheduled = true;
        }

        if (nextSpawn < Time.time && nextWaveScheduled)
        {

            // WinGame runs before SpawnWave, and once wavesSpawned reaches the total, SpawnWave
            // returns at once.
            if (GameManager.AllWavesCompleted())
            {
                GameManager.WinGame();
            }

            SpawnWave();

            nextWaveScheduled = false;

            wavesSpawned++;

            GameManager.SetCurrentWave(wavesSpawned);
        }
    }

    void SpawnWave()
    {
        if (wavesSpawned >= GameManager.GetTotalWaves()) { return; }

        if (GameManager.GetLevel() == 0 && wavesSpawned == 40)
        {
            GooglePlayManager.UnlockAchievement("ACHIEVEMENT_ID_SURVIVOR");
        }

        Wave wave;
        if (GameManager.GetLevel() == 0)
        {
            // Survival picks a random wave each time, so waves can repeat; numbered levels play
            // their waves in order.
            wave = waves[Random.Range(0, waves.Count)];
        }
        else
        {
            wave = waves[wavesSpawned];
        }

        List<List<int>> spawns = wave.GetSpawns();

        for (int y = 0; y < spawns.Count; y++)
        {
            for (int x = 0; x < spawns[y].Count; x++)
            {
                // Zero marks an empty cell; any other code n spawns enemies[n - 1].
                if (spawns[y][x] != 0)
                {
                    GameManager.SpawnEnemy();
                    // Columns are spread evenly across the width, and rows are stacked 20% of the
                    // screen height apart above the top edge. Example: in a row of 3 cells, x = 0
                    // sits at a quarter of the width, and row y = 1 sits at 1.2 times the screen
                    // height.
                    Vector3 spawnLocation = (Camera.main.ScreenToWorldPoint(
                            new Vector2(Screen.width * ((x + 1f) / (spawns[y].Count + 1)), Screen.height + (y * (Screen.height * 0.2f)))
                        ));
                    spawnLocation.z = transform.position.z;
                    GameObject enemy = (GameObject)Instantiate(enemies[spawns[y][x] - 1], spawnLocation, Quaternion.identity);
                    enemy.transform.parent = this.transform.parent;
                }
            }
        }
    }
}
