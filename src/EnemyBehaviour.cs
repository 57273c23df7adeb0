/*
 * Handles an enemy's health, hit and death animation, death sound and score. OnTriggerEnter2D
 * takes damage from player shots only. Damage either triggers the hit animation or calls Kill.
 * Kill plays the death animation and sound, then destroys the object after killDuration. OnDestroy
 * reports the removal to GameManager.
 */
using System;
using UnityEngine;

public class EnemyBehaviour : MonoBehaviour {


    private AudioSource source;
    public AudioClip deadSound;
    private float volLowRange = 0.5f;
    private float volHighRange = 1f;

    private Animator anim;
    private bool gotHit = false;
    private bool gettingKilled;
    private float currentAnimationEnd;

    public int health = 2;
    public int strength = 1;
    public float lightEffect = 1.0f;
    public int scoreValue = 10;

    public bool affectsEnemyCount = true;
    public bool destroyOnHit = true;

    public float killDuration = 1f;

    // Use this for initialization
    void Start() {
        anim = GetComponent<Animator>();
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update() {

        // Reset "hit" state on enemies
        if (gotHit && Time.time > currentAnimationEnd) {
            gotHit = false;
            anim.SetBool("isHit", false);
        }
    }

    private void OnBecameInvisible() {
        // Only leaving near or below the bottom of the screen (under 5% of its height) destroys
        // the enemy. Leaving through the top or the sides does not.
        if (transform.position.y < Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height * 0.05f)).y) {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D otherCollider) {
        // Ignore trigger if it's the enemy's bullet
        ShotBehaviour shot = otherCollider.gameObject.GetComponent<ShotBehaviour>();

        // Once Kill has run, further shots neither damage the enemy nor are consumed by it.
        if (shot != null && !shot.IsEnemy() && !gettingKilled) {
            Damage(shot.GetDamage());
            Destroy(shot.gameObject);
        }
    }

    private void Damage(int dmg) {
        health -= dmg;

        // Health can drop below zero from a large hit. Any value at or under zero counts as a kill
        // and adds scoreValue.
        if (health <= 0) {
            Kill();
            GameManager.ChangeScore(scoreValue);
        } else {
            gotHit = true;
            anim.SetBool("isHit", true);
            // The length is read from the state the Animator is in at the moment of the hit.
            currentAnimationEnd = Time.time + anim.GetCurrentAnimatorStateInfo(0).length;
        }
    }

    public int GetStrength() {
        return strength;
    }

    public void Kill() {
        gettingKilled = true;
        anim.SetBool("isKilled", true);

        // The delayed destroy lets the death animation and sound play first.
        Destroy(gameObject, killDuration);

        if (!GameManager.isSoundEffectsMuted) {
            //Randomize volume levels
            float vol = UnityEngine.Random.Range(volLowRange, volHighRange);

            //Play Sound
            source.PlayOneShot(deadSound, vol);
        }
    }

    /// <summary>
    /// Runs on any destruction, including going off-screen, so the enemy count drops whether or not
    /// the player killed it.
    /// </summary>
    public void OnDestroy() {
        if (affectsEnemyCount) {
            GameManager.KillEnemy();
        }
    }

    public bool IsKilled() {
        return gettingKilled;
    }

    public float GetLightEffect() {
        return lightEffect;
    }
}
