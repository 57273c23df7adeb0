/*
 * Crossfades this UI background whenever the level moves into a different world. Update fades the
 * Image alpha out at 1 per second, swaps in that world's sprite at zero alpha, then fades back in
 * at half that rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundSwitcher : MonoBehaviour {
    public Sprite[] backgrounds;
    private Image image;
    private int world;
    private bool fading;
    private bool fadingback;
	void Start () {
        image = gameObject.GetComponent<Image>();
    }
	
	// Update is called once per frame
	void Update () {
        // The world index is (level - 1) / 3 in integer division. Levels 1–3 give 0, 4–6 give 1
        // and 7–9 give 2, and level 0 also gives 0.
        if (world != Mathf.FloorToInt((GameManager.GetLevel() - 1) / 3)) {
            fading = true;
        }
        if (fading) {
            Color alpha = GetComponent<Image>().color;
            alpha.a -= 1.0f * Time.deltaTime;
            GetComponent<Image>().color = alpha;
            if(alpha.a <= 0.0f) {
                world = Mathf.FloorToInt((GameManager.GetLevel() - 1) / 3);  
                image.sprite = backgrounds[world];
                fading = false;
                fadingback = true;
            }
        } else if (fadingback) {
           Color alpha = GetComponent<Image>().color;
            alpha.a += 0.5f*Time.deltaTime;
            GetComponent<Image>().color = alpha;
            if(alpha.a >= 1.0f) {
                fadingback = false;
            } 
        }
    }
}
