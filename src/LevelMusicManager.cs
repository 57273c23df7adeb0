/*
 * Plays one track per world on the shared "Game Music" source and switches to the world's boss
 * track once the current wave equals the total.
 */
using UnityEngine;

public class LevelMusicManager : MonoBehaviour {

    public AudioClip[] musicList;
    public AudioClip[] bossMusicList;
    GameObject go;

    void Awake() {
        go = GameObject.Find("Game Music");
        int musicNumber = Mathf.FloorToInt((GameManager.GetLevel() - 1) / 3);
        // A clip is swapped in and restarted only if it differs, so levels of one world keep the
        // track playing without a restart.
        if (go.GetComponent<AudioSource>().clip != musicList[musicNumber]) {
            go.GetComponent<AudioSource>().clip = musicList[musicNumber];
            go.GetComponent<AudioSource>().Play();
        }
    }

    void Update() {
        if (GameManager.GetCurrentWave() == GameManager.GetTotalWaves()) {
                int musicNumber = Mathf.FloorToInt((GameManager.GetLevel() - 1) / 3);

                if (go.GetComponent<AudioSource>().clip != bossMusicList[musicNumber]) {
                    go.GetComponent<AudioSource>().clip = bossMusicList[musicNumber];
                    go.GetComponent<AudioSource>().Play();
                }
        }
    }
}
