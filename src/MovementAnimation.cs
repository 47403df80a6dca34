/*
 * Swings each listed leg between plus and minus its angle. It runs only when CMovement calls
 * DoMove, so the legs hold still whenever the character stops.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Makes the legs move up and down as the body moves
/// </summary>
public class MovementAnimation : MonoBehaviour
{
    public List<Transform> trans = new List<Transform>();
    private float state = 0;
    private float dir = 1;
    public float rotateSpeed = 1;
    public List<float> angles = new List<float>();
	void Start()
    {
        this.state = 0;
    }

    public void DoMove(float amount)
    {
        this.state += Time.deltaTime / this.rotateSpeed * this.dir * amount;
        // Overshoot is reflected: a state of 1.1 becomes 0.9 and the direction flips, so the
        // motion bounces between -1 and 1.
        if (this.dir > 0 && this.state >= 1)
        {
            this.state = 1 - (this.state - 1);
            this.dir *= -1;
        }
        else if (this.dir < 0 && this.state <= -1)
        {
            this.state = -1 - (this.state + 1);
            this.dir *= -1;
        }
        // angles needs at least as many entries as trans.
        for (int i = 0; i < this.trans.Count; i++)
        {
            this.trans[i].localEulerAngles = new Vector3(0, 0, this.state * this.angles[i]);
        }
    }
}
