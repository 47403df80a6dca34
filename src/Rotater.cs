/*
 * Swings the object's z rotation back and forth between plus and minus limit degrees, taking speed
 * seconds per unit of cur; direction scales or flips the swing.
 */
using UnityEngine;
/// <summary>
/// Rotates an object back and forth
/// </summary>
public class Rotater : MonoBehaviour
{
    private float cur = 0;
    public float speed = 1;
    public float direction = 1;
    float dir = 1;
    public float limit = 25;
    void Start()
    {

    }

    void Update()
    {
        cur += Time.deltaTime / speed * dir;
        // Overshoot is reflected back inside the range, so a cur of 1.02 becomes 0.98 and the
        // swing turns back.
        if (dir > 0 && cur >= 1)
        {
            cur = 1 - (cur - 1);
            dir = -1;
        }
        else if (dir < 0 && cur <= -1)
        {
            cur = -1 - (cur + 1);
            dir = 1;
        }
        transform.localEulerAngles = new Vector3(0, 0, limit * cur * direction);
    }
}
