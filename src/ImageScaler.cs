using UnityEngine;

public class ImageScaler : MonoBehaviour {
	RectTransform image;
	public ImageScaler() {
	}

	// Use this for initialization
	void Start () {
		image = GetComponent<RectTransform>();
	}
	
	// Update is called once per frame
	void Update () {
		// Grows both sides by 80 units per second until the width reaches 500.
		if (image.rect.width < 500.0f) {
			image.sizeDelta = new Vector2(image.rect.width + 80.0f*Time.deltaTime, image.rect.height + 80.0f*Time.deltaTime);
		}
	}
}
