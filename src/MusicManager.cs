/*
 * Sets a scene's music on the "Game Music" source and restarts playback only when the clip
 * differs.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

    public AudioClip newMusic;
    // Use this for initialization
    void Awake () {
        GameObject go = GameObject.Find("Game Music");
        if (go.GetComponent<AudioSource>().clip != newMusic) {
            go.GetComponent<AudioSource>().clip = newMusic;
            go.GetComponent<AudioSource>().Play();
        }
    }
    
}
