/*
 * Makes a light flicker and pulse. Intensity eases toward a random target between the min and max
 * over AccelerateTime seconds and then picks a new target. Range sweeps from half to full
 * originalRange every duration seconds.
 */
using UnityEngine;

public class FireballLightning : MonoBehaviour {
    private const double Tolerance = 0.0001;
    public float originalRange;
    private float _timePassed;
    public Light lt;
    public float MinLightIntensity = 0.6f;
    public float MaxLightIntensity = 1f;
    public float AccelerateTime = 0.15f;
    float _targetIntensity = 1f;
    float _lastIntensity=1f;
    public float duration = 3.0f;

    void Start () {
        _lastIntensity = lt.intensity;
		originalRange = lt.range;
		FixedUpdate();
    }
    
    void FixedUpdate()
    {
        _timePassed += Time.deltaTime;
        lt.intensity = Mathf.Lerp(_lastIntensity, _targetIntensity, _timePassed / AccelerateTime);
		float fract = Mathf.Repeat(Time.time, duration);
		// Example with duration 3 at time 4.5: Repeat gives 1.5, and 1.5 / 3 * 0.5 + 0.5 = 0.75 of
		// originalRange.
		fract = fract/duration*0.5f + 0.5f;
		lt.range = originalRange*fract;
        if (Mathf.Abs(lt.intensity - _targetIntensity) < Tolerance) {
            _lastIntensity = lt.intensity;
            _targetIntensity = Random.Range(MinLightIntensity, MaxLightIntensity);
            _timePassed = 0;
    		lt.range -= 1;
        }
    }
}
