/*
 * Shows or hides a UI image by setting its alpha to 1 or 0, following the GameManager flag that
 * matches bufftype (Light or Spread).
 */
using UnityEngine;
using UnityEngine.UI;

public class BuffIcons : MonoBehaviour {

    public Powerup bufftype;
    private Image image;
    private bool currentlyActive = false;
	// Use this for initialization
	void Start () {
        image = GetComponent<Image>();

        // The icon starts fully transparent until its powerup is reported active.
        Color tempColor = image.color;
        tempColor.a = 0;
        image.color = tempColor;
	}
	
	// Update is called once per frame
	void Update () {
        // currentlyActive records the last alpha that was set, so the colour changes only when the
        // flag flips, not every frame.
        if (!currentlyActive && bufftype == Powerup.Light && GameManager.isLightPowerupActive) {
            Color tempColor = image.color;
            tempColor.a = 1;
            image.color = tempColor;
            currentlyActive = true;
        } else if (currentlyActive && bufftype == Powerup.Light && !GameManager.isLightPowerupActive) {
            Color tempColor = image.color;
            tempColor.a = 0;
            image.color = tempColor;
            currentlyActive = false;
        } else if (!currentlyActive && bufftype == Powerup.Spread && GameManager.isSpreadshotActive) {
            Color tempColor = image.color;
            tempColor.a = 1;
            image.color = tempColor;
            currentlyActive = true;
        } else if (currentlyActive && bufftype == Powerup.Spread && !GameManager.isSpreadshotActive) {
            Color tempColor = image.color;
            tempColor.a = 0;
            image.color = tempColor;
            currentlyActive = false;
        }
	}
}
