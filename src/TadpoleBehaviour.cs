using UnityEngine;

/// <summary>
/// Falls straight down at a constant speed.
/// </summary>
public class TadpoleBehaviour : MonoBehaviour {
    public int speed = 1;
	// Use this for initialization
	void Start () {
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, speed * -1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}


}
