using UnityEngine;
using UnityEngine.UI;

public class LivesBehaviour : MonoBehaviour {

	private int previousLives = 3;
	public Sprite[] sprites;
	private Image image;
		// Use this for initialization
	void Start () {
		image = GetComponent<Image>();
	}

	// Update is called once per frame
	void Update () {
		if (GameManager.GetHealth() != previousLives) {
			previousLives = GameManager.GetHealth();
			// Health is used as the sprite index, so there must be a sprite for each health value
			// shown.
			image.sprite = sprites[previousLives];
		}
	}
}
