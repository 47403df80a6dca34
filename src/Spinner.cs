using UnityEngine;

public class Spinner : MonoBehaviour
{
    private float rotation = 0;
    private SpriteRenderer rend;
    public SpriteRenderer Rend { get { return this.rend; } set { this.rend = value; } }
    public float speed = 15;
    public float alphaMax = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        // Starts hidden and disabled; the attack scripts enable both the spinner and its renderer
        // for each reload.
        this.rend = this.GetComponent<SpriteRenderer>();
        this.rend.enabled = false;
        this.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // rotation grows without wrapping, at speed degrees per second.
        this.rotation += Time.deltaTime * this.speed;
        this.transform.localEulerAngles = new Vector3(0, 0, rotation);
    }
}
