/*
 * Shows the Resume and Menu buttons only while GameManager.isPaused is set, and touches them only
 * when that flag changes.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {
	private bool currentlyPaused;
	GameObject resumeButton, menuButton;

	void Start () {
        // GameObject.Find only sees active objects, so both buttons must be active when the scene
        // starts; they are hidden right after.
        resumeButton = GameObject.Find("Resume");
        menuButton = GameObject.Find("Menu");
        resumeButton.gameObject.SetActive(currentlyPaused);
        menuButton.gameObject.SetActive(currentlyPaused);
        
	}
	
	// Update is called once per frame
	void Update () {
        if (currentlyPaused != GameManager.isPaused) {
            currentlyPaused = GameManager.isPaused;
            resumeButton.gameObject.SetActive(currentlyPaused);
            menuButton.gameObject.SetActive(currentlyPaused);
        }
	}
}
