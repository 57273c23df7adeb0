using UnityEngine;

/// <summary>
/// A thrown bone that flies to a point set by SetEndPoint, then keeps going along the same line
/// until it leaves the screen.
/// </summary>
public class BoneBehaviour : MonoBehaviour {
    public float speed;
    public int damage;
    private Vector2 endPoint;
    private Vector2 startPoint;
    private bool returning = false;

    private void Start() {
        startPoint = new Vector2(transform.position.x, transform.position.y);
    }

    // Update is called once per frame
    private void Update() {

        float step = speed * Time.deltaTime;
        transform.position = Vector2.MoveTowards(transform.position, endPoint, step);

        // The look-ahead test is true once the bone is within one step of the target, so it
        // reaches the point before turning.
        if (Vector2.MoveTowards(transform.position, endPoint, step) == endPoint && !returning) {
            // Create a virtual end point and return to it again
            Vector2 virtualPoint = new Vector2(0, 0);
            if (startPoint.x <= endPoint.x) {
                virtualPoint.x = -100f;
            } else {
                virtualPoint.x = 100f;
            }

            // Extends the start-to-target line out to x = ±100, or straight on to y = ±100 if start
            // and target share the same x.
            if (startPoint.x == endPoint.x) {
                virtualPoint = new Vector2(endPoint.x, endPoint.y < startPoint.y ? -100f : 100f);
            } else {
                virtualPoint.y = ((startPoint.y - endPoint.y) / (startPoint.x - endPoint.x)) * (virtualPoint.x - startPoint.x) + startPoint.y;
            }

            endPoint = virtualPoint;
            returning = true;
        }
    }

    public void SetEndPoint(Vector2 point) {
        endPoint = point;
    }

    private void OnBecameInvisible() {
        Destroy(gameObject);
    }

    public int GetDamage() {
        return damage;
    }
}
