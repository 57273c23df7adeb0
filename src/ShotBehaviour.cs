/*
 * Holds a projectile's damage, its side and its flight settings. Unless ownMovement is set, Start
 * turns shotAngle and speed into a velocity once, so SetDirection, SetAngle and SetSpeed only take
 * effect if they are called before Start. A shot that leaves every camera's view is destroyed when
 * destroyOnLeave is set.
 */
using UnityEngine;

public class ShotBehaviour : MonoBehaviour
{

    public bool enemyShot;
    public bool ownMovement;
    public int damage = 1;
    int speed = 10;
    float shotAngle = 90;
    public bool destroyOnHit = true;
    public bool destroyOnLeave = true;

    // Use this for initialization
    void Start()
    {
        if (!ownMovement)
        {
            // Rotates Vector3.right by shotAngle degrees about z; the default of 90 points
            // straight up, giving a velocity of (0, 10).
            Vector3 direction = Quaternion.Euler(0, 0, shotAngle) * Vector3.right;
            GetComponent<Rigidbody2D>().velocity = (direction * speed);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetDirection(Direction d)
    {
        shotAngle = GameManager.DirectionToAngle(d);
    }

    public void SetAngle(float angle) { shotAngle = angle; }

    public void SetSpeed(int spd) { speed = spd; }

    public void SetDamage(int dmg) { damage = dmg; }

    public int GetDamage() { return damage; }

    public bool IsEnemy() { return enemyShot; }

    void OnBecameInvisible()
    {
        if (destroyOnLeave)
        {
            Destroy(gameObject);
        }
    }
}
