/*
 * Gives a decorative sprite a random gray tint, a faint alpha, a starting angle and a spin speed,
 * then spins it every frame. The speed comes from the speeds range and is negated with even odds.
 */
using UnityEngine;

public class Spinnyefe : MonoBehaviour
{
    public Vector2 speeds = new Vector2();
    float speed;
    SpriteRenderer rend;

    // Start is called before the first frame update
    void Start()
    {
        this.rend = this.GetComponent<SpriteRenderer>();
        speed = Random.Range(speeds.x, speeds.y);
        if(Random.Range(0,2) == 1)
        {
            speed *= -1;
        } 
        // The gray level falls between 100 and 200 out of 255 and the alpha between 3 and 15 out
        // of 255, so the sprite stays nearly transparent.
        float col = Random.Range(100f, 200f) / 255.0f;
        this.rend.color = new Color(col, col, col, Random.Range(3f, 15f) / 255.0f);
        this.transform.localEulerAngles = new Vector3(0,0,Random.Range(0,360));
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.localEulerAngles += new Vector3(0,0,Time.deltaTime * speed);
    }
}
