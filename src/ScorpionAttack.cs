using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Handles the player scorpion's melee attack;
/// Plays the sting frames, thrusts the stinger out and back,
/// then resets to default frame
/// </summary>
public class ScorpionAttack : MonoBehaviour
{
    public Transform spawnPoint;
    public GameObject webFab;
    private float timer = 0;
    private int step = 0;
    //cached renderers
    public SpriteRenderer dullStingRend;
    public SpriteRenderer realStingRend;
    public float reloadTime = 0;
    public Spinner spinner;
    private float reloadTimer = 0;
    /// <summary>
    /// CMovement also reads this through FreezeTimer, so a frozen scorpion can neither move nor
    /// attack.
    /// </summary>
    private float freezeTimer = 0; //the timer that keeps the player from attacking
    private bool isDead = false;
    public float FreezeTimer { get { return this.freezeTimer; } }
    public FadePlayerOut fader;//Plumb this to the FadeOut style animation

    public List<Collider2D> cols = new List<Collider2D>();//the first is the stinger
    public List<Sprite> sprites = new List<Sprite>();//the animation frames
    public float animSpeed = 0.05f;
    public float moveSpeed = 0.3f;
    public Vector2 stingPoint = new Vector2();
    public List<Collider2D> allCols = new List<Collider2D>();
    // Use this for initialization
    void Start()
    {
        this.freezeTimer = 0;
        // Starts at the reset, so the scene opens idle instead of playing a sting nobody pressed.
        this.step = this.sprites.Count + 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (freezeTimer > 0)
        {
            freezeTimer -= Time.deltaTime;
            if (freezeTimer <= 0)
            {
                // Restores every collider except the stinger at index 0, which the sting sequence
                // controls. Skipped once dead.
                for (int i = 1; i < cols.Count; i++)
                {
                    if (!isDead)
                    {
                        cols[i].enabled = true;
                    }
                }
            }
        }
        // Step sequence: below Count-1 it plays frames, at Count-1 it thrusts, at Count it
        // retracts, and from Count+1 it resets. It is idle from Count+3. With 4 sprites, the
        // thrust is at step 3 and idle starts at step 7.
        if (this.step < sprites.Count + 3)
        {
            this.timer += Time.deltaTime;
            if (this.step < sprites.Count - 1)
            {
                if(this.timer >= animSpeed)
                {
                    this.step++;
                    this.timer = 0;
                    this.realStingRend.sprite = sprites[this.step];
                    if(this.step == sprites.Count - 1 && this.freezeTimer <= 0)
                    {
                        // The stinger collider is live only from the final frame until the reset,
                        // and stays off when a web hit has frozen the sting.
                        cols[0].enabled = true;
                    }
                }
            }
            else if (this.step == sprites.Count - 1)
            {
                // Linear move from 0 to stingPoint over moveSpeed seconds. With moveSpeed 0.3,
                // timer 0.15 is halfway.
                cols[0].transform.localPosition = new Vector3(stingPoint.x * (this.timer / moveSpeed), stingPoint.y * (this.timer / moveSpeed), 0);
                if (this.timer >= moveSpeed)
                {
                    this.step++;
                    this.timer = 0;
                }
            }
            else if (this.step == sprites.Count)
            {
                cols[0].transform.localPosition = new Vector3(stingPoint.x - stingPoint.x * (this.timer / moveSpeed), stingPoint.y - stingPoint.y * (this.timer / moveSpeed), 0);
                if (this.timer >= moveSpeed)
                {
                    this.step++;
                    this.timer = 0;
                }
            }
            else if (this.step >= sprites.Count + 1)
            {
                cols[0].enabled = false;
                dullStingRend.enabled = true;
                realStingRend.enabled = false;
                realStingRend.sprite = sprites[0];
                cols[0].transform.localPosition = Vector3.zero;
                this.step++;
            }
        }
        //reload spinner
        if (this.reloadTimer > 0)
        {
            this.reloadTimer -= Time.deltaTime;
            // Spinner alpha falls linearly from alphaMax to 0 over reloadTime.
            this.spinner.Rend.color = new Color(this.spinner.Rend.color.r, this.spinner.Rend.color.g, this.spinner.Rend.color.b, this.spinner.alphaMax * (reloadTimer / reloadTime));
            if (this.reloadTimer <= 0)
            {
                this.spinner.enabled = false;
                this.spinner.Rend.enabled = false;
            }
        }
    }
    /// <summary>
    /// Freezes for the spawned web's TotalDuration and disables every collider, the stinger
    /// included, so a sting in progress cannot land.
    /// </summary>
    public void TakeWebHit()
    {
        GameObject webby = GameObject.Instantiate(this.webFab, this.spawnPoint.position, Quaternion.LookRotation(-this.spawnPoint.forward));
        this.freezeTimer = webby.GetComponent<WebTrap>().TotalDuration();
        for (int i = 0; i < this.cols.Count; i++)
        {
            this.cols[i].enabled = false;
        }
    }
    /// <summary>
    /// Refused while frozen or reloading. Otherwise the sequence restarts from frame 0 and the
    /// reload begins; reloadTime 0 allows a sting on every press.
    /// </summary>
    public void Shoot()
    {
        if (this.FreezeTimer > 0)
        {
            return;
        }
        if (this.reloadTimer > 0)
        {
            return;
        }
        dullStingRend.enabled = false;
        realStingRend.enabled = true;
        realStingRend.sprite = sprites[0];
        cols[0].transform.localPosition = Vector3.zero;
        this.timer = 0;
        this.step = 0;
        this.reloadTimer = this.reloadTime;
        this.spinner.enabled = true;
        this.spinner.Rend.enabled = true;
        this.spinner.Rend.color = new Color(this.spinner.Rend.color.r, this.spinner.Rend.color.g, this.spinner.Rend.color.b, this.spinner.alphaMax);
    }
    public void OnDeath()
    {
        fader.enabled = true;
        // Stops freeze expiry from re-enabling colliders after death.
        isDead = true;
        for (int i = 0; i < this.allCols.Count; i++)
        {
            allCols[i].enabled = false;
        }
    }
}
