/*
 * While enabled, lowers the alpha of every listed renderer from 1 toward 0 over speed seconds.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// When enabled gradually fades out the player
/// </summary>
public class FadePlayerOut : MonoBehaviour
{
    public List<SpriteRenderer> rend = new List<SpriteRenderer>();
    public float speed = 1.0f;
    private float cur = 1;
    void Update()
    {
        // With speed 2, alpha reaches 0 after two seconds; cur is not clamped and keeps falling
        // after that.
        cur -= Time.deltaTime / speed;
        for (int i = 0; i < rend.Count; i++)
        {
            rend[i].color = new Color(rend[i].color.r, rend[i].color.g, rend[i].color.b, cur);
        }
    }
}
