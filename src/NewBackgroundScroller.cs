/*
 * Moves a background sprite forward by twice its width once its x plus one width falls behind the
 * camera's x, so it reappears ahead of the camera.
 */
using UnityEngine;

public class NewBackgroundScroller : MonoBehaviour {
    private Transform cameraTransform;
    private float spriteWidth;
	// Use this for initialization
	void Start () {
        cameraTransform = Camera.main.transform;
        SpriteRenderer renderer = GetComponent<Renderer>() as SpriteRenderer;
        spriteWidth = renderer.sprite.bounds.size.x;
	}
	
	void Update () {
        if (transform.position.x + spriteWidth < cameraTransform.position.x) {
            Vector3 pos = transform.position;
            pos.x += 2 * spriteWidth;
            transform.position = pos;      
        }
	}
}
