using UnityEngine;

/// <summary>
/// The falling velocity is set every frame, so anything pushing it sideways or up is overridden.
/// </summary>
public class MagmassiveBehaviour : MonoBehaviour {
    public float speed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, speed * -1);
	}
}
