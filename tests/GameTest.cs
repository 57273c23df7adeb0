using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run of the example with empty prefs, past the splash screen's first frame,
/// where GameManager has read the prefs and activated Google Play.
/// </summary>
public abstract class GameTest {
    protected SpawnerBehaviour spawner;

    protected GameTest() {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        Application.platform = RuntimePlatform.LinuxPlayer;
        Scenes.Start();
        Scenes.Wait(Scenes.Frame);
    }

    /// <summary>Loads the scene and runs it up to its first Update.</summary>
    protected static void Load(string scene) {
        SceneManager.LoadScene(scene);
        Scenes.Wait(2 * Scenes.Frame);
    }

    /// <summary>Presses the button or toggle and runs two frames; gives the scene then shown.</summary>
    protected static string Press(string name) {
        Assert.True(Scenes.Click(name));
        Scenes.Wait(2 * Scenes.Frame);
        return SceneManager.sceneName;
    }

    /// <summary>Starts the level; in a quiet one no waves come.</summary>
    protected void Play(int level, bool quiet = false) {
        GameManager.SetLevel(level);
        Load("Game");
        spawner = Get<SpawnerBehaviour>("Spawner");
        spawner.gameObject.SetActive(!quiet);
    }

    /// <summary>Spawns enemy kind <paramref name="number"/> of the level files, counted as the spawner counts it.</summary>
    protected GameObject Spawn(int number, float x, float y) {
        GameManager.SpawnEnemy();
        return Spawn(spawner.enemies[number - 1], x, y);
    }

    protected static GameObject Spawn(GameObject prefab, float x, float y) {
        return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
    }

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static GameObject[] Named(string name) => SceneManager.objects.Where(o => o.name == name).ToArray();

    /// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
    protected static void WaitUntil(Func<bool> condition, float seconds) {
        for (int i = 0; i < seconds / Scenes.Frame && !condition(); i++) {
            SceneManager.Step(Scenes.Frame);
        }
        Assert.True(condition());
    }
}
