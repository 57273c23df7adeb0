using UnityEngine;

public class GameMusic : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
		// Keeps this object across scene loads so music isn't restarted.
		DontDestroyOnLoad(gameObject);
	}

}
