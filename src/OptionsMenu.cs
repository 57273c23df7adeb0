/*
 * Sets the audio toggles to match the saved mute flags; a toggle is only switched off here, never
 * on.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsMenu : MonoBehaviour {
  
  // Use this for initialization
  void Start () {
    if (GameManager.isMusicMuted) {
      GameObject.Find("Music toggle").GetComponent<Toggle>().isOn = false;
    }

    if (GameManager.isSoundEffectsMuted) {
      GameObject.Find("Sound Effects toggle").GetComponent<Toggle>().isOn = false;
    }
	}
}
