/*
 * Drifts an object vertically at a random speed and wraps it between y -6 and 6. Start takes the
 * speed from the speeds range. With even odds it makes the speed negative and starts the object at
 * the top; otherwise it starts at the bottom. In both cases x is an integer from -1 to 4.
 */
using UnityEngine;

public class Cloudefe : MonoBehaviour
{
    public Vector2 speeds = new Vector2();
    float speed = 1;
    // Start is called before the first frame update
    void Start()
    {
        speed = Random.Range(speeds.x, speeds.y);
        if(Random.Range(0,2)==1)
        {
            speed *= -1;
            transform.localPosition = new Vector3(Random.Range(-1, 5), 6, 0);
        }
        else
        {
            transform.localPosition = new Vector3(Random.Range(-1, 5), -6, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.localPosition += new Vector3(0, Time.deltaTime * speed,0);
        // Wrapping keeps x and jumps to the opposite edge, so the object loops for as long as it
        // exists.
        if (speed < 0 && transform.localPosition.y < -6)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 6, 0);
        }
        if (speed > 0 && transform.localPosition.y > 6)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -6, 0);
        }
    }
}
