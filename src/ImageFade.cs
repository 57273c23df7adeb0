/*
 * Fades an Image from fully opaque down to minimumAlpha at decaySpeed per second, then holds it
 * there.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageFade : MonoBehaviour {
    private Image image;
    public float decaySpeed;
    public float minimumAlpha;
	// Use this for initialization
	void Start () {
		image = GetComponent<Image>();
        Color c = image.color;
        c.a = 1.0f;
        image.color = c;
	}
	
	// Update is called once per frame
	void Update () {
        Color c = image.color;
        if (c.a > minimumAlpha) {
            c.a -= decaySpeed*Time.deltaTime;
        } else {
            c.a = minimumAlpha;
        }

        image.color = c;
	}
}
