using UnityEngine;
/// <summary>
/// A web that holds for TotalDuration seconds, then removes itself.
/// </summary>
public class WebTrap : MonoBehaviour
{
    public float duration = 2.0f;
    private float timer = 0;
    public float TotalDuration()
    {
        return this.duration;
    }

    void Update()
    {
        this.timer += Time.deltaTime;
        if (this.timer >= this.TotalDuration())
        {
            Destroy(this.gameObject);
        }
    }
}
