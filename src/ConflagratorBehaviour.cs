using UnityEngine;

/// <summary>
/// Drifts down until it is fully on screen, then stops.
/// </summary>
public class ConflagratorBehaviour : MonoBehaviour {
    public int initialSpeed;

    // Use this for initialization
    void Start() {
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, initialSpeed * -1);
    }

    // Update is called once per frame
    void Update() {

        // Go to the position on-screen it should go to
        if (transform.position.y + (0.5f * gameObject.GetComponent<Renderer>().bounds.size.y) < Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height)).y) {
            // Velocity is reset to zero on every frame once the boss is in view.
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
    }
}
