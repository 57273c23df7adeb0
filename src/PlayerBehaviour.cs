/*
 * Controls the player ship. It fires automatically every shootingDelay seconds until the game ends
 * and takes damage and powerups from trigger contacts. It reports health through GameManager,
 * where torches absorb hits before health. Light pickups go to the LightMode on the same object,
 * whose floor follows the torch count.
 */
using UnityEngine;

public class PlayerBehaviour : MonoBehaviour {

    AudioSource source;
    public int health = 3;
    public GameObject bullet;
    public float shootingDelay = 0.25F;
    float nextShot;
    public Direction shotDirection = Direction.Up;
    public int bulletDamage, bulletSpeed;
    public bool invincible, spreadShotActive;

    public AudioClip bulletSound, powerupSound;
    private float volLowRange = 0.5f, volHighRange = 1.0f;
    public int spreadshotDuration;
    private float spreadshotEnd;
    void Awake() {
        source = GetComponent<AudioSource>();
        // Seeds the shared health from the inspector value at load, before any Start runs.
        GameManager.SetHealth(health);
    }
    
    void Start () {
        nextShot = 0.0F;
    }
    
    // Update is called once per frame
    void Update () {

        if (GameManager.GameEnded()) {
            return;    
        }

        
        // Time.time does not advance while timeScale is 0, so no shots fire during pause.
        if (nextShot < Time.time)
        {
            nextShot = Time.time + shootingDelay;
            
            if (!spreadShotActive) {
                CreateBullets(new float[] { GameManager.DirectionToAngle(shotDirection) });
            } else {
                // The extra angles are fixed rather than offset from shotDirection; with Up (90)
                // the fan is 90, 100 and 80 degrees.
                CreateBullets(new float[] {GameManager.DirectionToAngle(shotDirection), 100.0f, 80.0f});
            }
            if (!GameManager.isSoundEffectsMuted) {
                float vol = Random.Range (volLowRange, volHighRange);
                source.PlayOneShot(bulletSound, vol);
            }
        }
        // The local spread flag and GameManager's copy are cleared together once spreadshotEnd
        // passes.
        if (spreadShotActive && Time.time > spreadshotEnd) {
            spreadShotActive = false;
            GameManager.isSpreadshotActive = false;
        }
    }

    void OnTriggerEnter2D(Collider2D otherCollider) {
        EnemyBehaviour enemy = otherCollider.gameObject.GetComponent<EnemyBehaviour>();
        // Enemies already killed are ignored, and destroyOnHit enemies are killed on contact.
        if (enemy != null && !enemy.IsKilled()) {
            Damage(enemy.GetStrength(), enemy.GetLightEffect());
            if (enemy.destroyOnHit) {
                enemy.Kill();    
            }
        }

        ShotBehaviour eshot = otherCollider.gameObject.GetComponent<ShotBehaviour>();
        if (eshot != null) {
            // Only enemy shots hurt; the player's own bullets pass through here untouched.
            if (eshot.IsEnemy()) {
                Damage(eshot.GetDamage(), 1.0f);
                if (eshot.destroyOnHit) {
                    Destroy(eshot.gameObject);    
                }
                
            }
        }

        BoneBehaviour bone = otherCollider.gameObject.GetComponent<BoneBehaviour>();
        if (bone != null) {
            Damage(bone.GetDamage(), 1.0f);
            Destroy(bone.gameObject);
        }
        PowerupBehaviour pu = otherCollider.gameObject.GetComponent<PowerupBehaviour>();
        if (pu != null) {
            if (!GameManager.isSoundEffectsMuted) {
                float vol = Random.Range (volLowRange, volHighRange);
                source.PlayOneShot(powerupSound, vol);
            }

            if (pu.powerupType == Powerup.Light) {
                // A torch is restored only below the cap of 3, but the light powerup timer starts
                // either way.
                if (GameManager.GetTorches() < 3) {
                    GameManager.ChangeTorches(1);
                    GetComponent<LightMode>().UpdateMinimum();
                }
                GetComponent<LightMode>().PowerupAction();
            } else if (pu.powerupType == Powerup.Spread) {
                // Another spread pickup restarts the timer from now rather than adding to it.
                spreadshotEnd = Time.time + spreadshotDuration;
                spreadShotActive = true;
                GameManager.isSpreadshotActive = true;
            }
            Destroy(pu.gameObject);
        }
    }

    void Damage(int dmg, float lightEffect) {
        // Example: with 3 torches, a 1-damage hit leaves 2 torches and health unchanged.
        if (!invincible) {
            GameManager.ChangeHealth(-1*dmg);
            // Runs after ChangeHealth, so the new minimum uses the torches left after this hit.
            GetComponent<LightMode>().UpdateMinimum();
        }

        // Health is read back even when invincible, so a player already at 0 still triggers
        // GameOver.
        health = GameManager.GetHealth();
        if (health <= 0)
            GameManager.GameOver();
    }

    void OnDestroy() {
    }


    // Dynamic creation of bullets

    void CreateBullets(float[] angles) {
        Vector2 newPos = transform.position;
        // Bullets start half the sprite's height above its centre and share the player's parent,
        // so they don't move with the player.
        newPos.y += 0.5f * gameObject.GetComponent<Renderer>().bounds.size.y;

        foreach (float angle in angles) {
            GameObject clone = Instantiate(bullet, newPos, Quaternion.identity) as GameObject;
            clone.transform.parent = transform.parent;
            ShotBehaviour cloneBehaviour = clone.GetComponent<ShotBehaviour>();
            cloneBehaviour.SetAngle(angle);
            cloneBehaviour.SetSpeed(bulletSpeed);
            cloneBehaviour.SetDamage(bulletDamage);
        }

    }
}
