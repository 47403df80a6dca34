/*
 * Slides the object in a straight line from start to end over speed seconds, keeping its z, then
 * disables itself. CControls enables one of these to show a winner.
 */
using UnityEngine;
/// <summary>
/// Slowly moves an object from point to point.
/// </summary>
public class MoveFromTO : MonoBehaviour
{
    private float cur = 0;
    public float speed = 1;
    public Vector2 start = new Vector2();
    public Vector2 end = new Vector2();
    void Start()
    { 
    }

    void Update()
    {
        cur += Time.deltaTime / speed;
        // Clamping to 1 lands exactly on end in the last frame, before the component turns itself
        // off.
        if (cur >= 1)
        {
            cur = 1;
            this.enabled = false;
        }
        transform.localPosition = new Vector3(start.x + ((end.x - start.x) * cur), start.y + ((end.y - start.y) * cur), transform.localPosition.z);
    }
}
