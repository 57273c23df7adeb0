/*
 * Drives the player's spot light. Its angle widens while the ten-second light powerup or the final
 * wave lasts. Otherwise it narrows at decreaseRate per second down to a floor set by the torches
 * left.
 */
using UnityEngine;

public class LightMode : MonoBehaviour {

    public Light lt;
    public float maxLightRange = 179f;
    public float minLightRange = 100f;
    public float decreaseRate = 1f;
    private float powerupEnd;
    public int increaseMultiplier;
    // Use this for initialization


    void Start () {
		lt.type = LightType.Spot;
		lt.spotAngle= minLightRange+decreaseRate*10;
		powerupEnd = 0;
    }

    // Update is called once per frame
    void Update () {
		if (powerupEnd > Time.time || GameManager.GetCurrentWave() == GameManager.GetTotalWaves()) {
			lt.spotAngle+= decreaseRate*Time.deltaTime*increaseMultiplier;
		} else if (lt.spotAngle > minLightRange) {
			lt.spotAngle-= decreaseRate*Time.deltaTime;
		} else {
			lt.spotAngle = minLightRange;
		}

		if (Time.time > powerupEnd) {
			GameManager.isLightPowerupActive = false;
		}
    }

    public void PowerupAction() {
        powerupEnd = Time.time+10;
		GameManager.isLightPowerupActive = true;
    }

    public void UpdateMinimum() {
        // Example: 3 torches give 100, 2 give 80 and 0 give 40.
        minLightRange = 100-(3-GameManager.GetTorches())*20;
    }
}
