using UnityEngine;

/// <summary>
/// Falls at a constant speed set once at start.
/// </summary>
public class JawClawBehaviour : MonoBehaviour {
    public int speed;

	// Use this for initialization
	void Start () {
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, speed * -1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
