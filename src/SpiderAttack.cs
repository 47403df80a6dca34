/*
 * Fires a web and runs a reload cooldown that a spinner shows. Shoot refuses while reloading;
 * otherwise it spawns the web prefab at the spawn point with this object's rotation and starts the
 * timer. Update fades the spinner's alpha from alphaMax toward zero with the remaining time and
 * hides it once the timer runs out. OnDeath starts the fade-out and turns off every listed
 * collider.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpiderAttack : MonoBehaviour
{
    public GameObject webFab;
    public Transform spawnPoint;
    public float reloadTime = 0;
    public Spinner spinner;
    private float reloadTimer = 0;
    public FadePlayerOut fader;
    public List<Collider2D> allCols = new List<Collider2D>();
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //reload
        if (this.reloadTimer > 0)
        {
            this.reloadTimer -= Time.deltaTime;
            // Alpha drops linearly: with a reloadTime of 2 and 1 second left, it is half of
            // alphaMax.
            this.spinner.Rend.color = new Color(this.spinner.Rend.color.r, this.spinner.Rend.color.g, this.spinner.Rend.color.b, this.spinner.alphaMax * (reloadTimer / reloadTime));
            if (this.reloadTimer <= 0)
            {
                this.spinner.enabled = false;
                this.spinner.Rend.enabled = false;
            }
        }
    }
    public void Shoot()
    {
        if(this.reloadTimer > 0)
        {
            return;
        }
        GameObject webby = GameObject.Instantiate(this.webFab, this.spawnPoint.position, Quaternion.LookRotation(-this.spawnPoint.forward));
        // This replaces the rotation given at Instantiate, so the web takes the spider's own
        // orientation.
        webby.transform.eulerAngles = this.gameObject.transform.eulerAngles;
        this.reloadTimer = this.reloadTime;
        this.spinner.enabled = true;
        this.spinner.Rend.enabled = true;
        this.spinner.Rend.color = new Color(this.spinner.Rend.color.r, this.spinner.Rend.color.g, this.spinner.Rend.color.b, this.spinner.alphaMax);
    }

    public void OnDeath()
    {
        fader.enabled = true;
        for(int i = 0; i < this.allCols.Count; i++)
        {
            allCols[i].enabled = false;
        }
    }
}
