using UnityEngine;

public class PowerupBehaviour : MonoBehaviour
{
    public int speed, power;
    public Powerup powerupType;

    // Use this for initialization
    void Start()
    {
        // Falls at speed world units per second; a negative speed makes it rise.
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, speed * -1);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public int GetPower() { return power; }
}
