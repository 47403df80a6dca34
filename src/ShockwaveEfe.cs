using UnityEngine;

public class ShockwaveEfe : MonoBehaviour
{
    public float speed = 1.0f;
    // Start is called before the first frame update
    void Start()
    {
        this.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
    }

    // Update is called once per frame
    void Update()
    {
        // Grows by a factor of (1 + speed × deltaTime) each frame. Once x reaches 20, it restarts
        // at 0.01.
        this.transform.localScale *= 1.0f + (speed * Time.deltaTime);
        if(this.transform.localScale.x >= 20.0f)
        {
            this.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        }
    }
}
