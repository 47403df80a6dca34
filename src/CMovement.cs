/*
 * Moves a character in one of three layouts, chosen by the turn manager's game mode. Hang slides a
 * pivot along x and y inside a box. Ground drives the pivot along its up direction inside a box
 * and turns it. Ring rotates a pivot while sliding the body along its radius. Start places the
 * pivot and body for the current mode, and Move and Rotate then apply signed per-frame amounts
 * from the input scripts. Both return early while an attached scorpion attack is frozen; otherwise
 * each call also advances the leg animation.
 */
using UnityEngine;
/// <summary>
/// Controls the movement of the characters
/// </summary>
public class CMovement : MonoBehaviour
{
    public CGlobalStats c;
    public Transform body;
    public Transform pivot;
    public float ringPosition = 3.5f;
    public float ringRotation = 90.0f;
    public float speedMultiplier = 1.0f;
    private MovementAnimation mov;
    //volarea panzei
    public Vector2 hLimitMax;
    public Vector2 hLimitMin;
    public float hStartRot = 90;
    public float hDir = 1;
    public Vector2 hStartPos;
    //volarea jambelor
    public Vector2 lLimitMax;
    public Vector2 lLimitMin;
    public float lStartRot = 90;
    public float lMultiplier = 1;
    public Vector2 lStartPos;
    /// <summary>
    /// Holds the ground heading in degrees; it is seeded from lStartRot in Start and written to the
    /// pivot on each turn.
    /// </summary>
    private float lRotation;
    //ring modul
    public float rMultiplier = 1;
    public ScorpionAttack sattacK;
    void Start()
    {
        this.mov = this.GetComponent<MovementAnimation>();
        // The mode is read here only to place the start pose; Move and Rotate read it again on
        // every call.
        switch (TurnManager.instance.gameMode)
        {
            case GameMode.hang:
                this.body.localPosition = new Vector3(0, 0, 0);
                this.pivot.localPosition = this.hStartPos;
                this.pivot.localEulerAngles = new Vector3(0, 0, this.hStartRot);
                break;
            case GameMode.ground:
                this.body.localPosition = new Vector3(0, 0, 0);
                this.pivot.localPosition = this.lStartPos;
                this.pivot.localEulerAngles = new Vector3(0, 0, this.lStartRot);
                lRotation = lStartRot;
                break;
            case GameMode.ring:
                this.pivot.localPosition = new Vector3(0, 0, 0);
                // In ring mode the body sits ringPosition units along the pivot's local y, so
                // rotating the pivot swings the body around the centre.
                this.body.localPosition = new Vector3(0, ringPosition, 0);
                this.pivot.localEulerAngles = new Vector3(0, 0, ringRotation);
                break;
        }
    }

    public void Move(float amount)
    {
        // sattacK is optional, so only a character with a scorpion attack can be frozen; a frozen
        // call also skips the leg animation.
        if (this.sattacK != null)
        {
            if (this.sattacK.FreezeTimer > 0)
            {
                return;
            }
        }
        // Moving steps the legs at 1.5 times the multiplier, and turning at 1.25 times it.
        this.mov.DoMove(1.5f * this.speedMultiplier);
        switch (TurnManager.instance.gameMode)
        {
            case GameMode.hang:
                // In hang mode Move maps to x, and an hDir of -1 reverses it; with amount 0.016
                // and all factors 1, x grows by 0.016 before the clamp to the box.
                this.pivot.localPosition += new Vector3(amount * c.movementSpeed * speedMultiplier * hDir, 0, 0);
                if (this.pivot.localPosition.x > hLimitMax.x)
                {
                    this.pivot.localPosition = new Vector3(hLimitMax.x, this.pivot.localPosition.y, 0);
                }
                else if (this.pivot.localPosition.x < hLimitMin.x)
                {
                    this.pivot.localPosition = new Vector3(hLimitMin.x, this.pivot.localPosition.y, 0);
                }
                break;
            case GameMode.ground:
                // The step follows pivot.up, so its direction depends on the current heading; x
                // and y are then clamped to the box independently.
                this.pivot.localPosition += this.pivot.up * amount * c.movementSpeed * speedMultiplier * lMultiplier;
                if (this.pivot.localPosition.x > lLimitMax.x)
                {
                    this.pivot.localPosition = new Vector3(lLimitMax.x, this.pivot.localPosition.y, 0);
                }
                else if (this.pivot.localPosition.x < lLimitMin.x)
                {
                    this.pivot.localPosition = new Vector3(lLimitMin.x, this.pivot.localPosition.y, 0);
                }

                if (this.pivot.localPosition.y > lLimitMax.y)
                {
                    this.pivot.localPosition = new Vector3(this.pivot.localPosition.x, lLimitMax.y, 0);
                }
                else if (this.pivot.localPosition.y < lLimitMin.y)
                {
                    this.pivot.localPosition = new Vector3(this.pivot.localPosition.x, lLimitMin.y, 0);
                }
                break;
            case GameMode.ring:
                // The radius is clamped to plus or minus movementCap, so negative values place the
                // body on the opposite side of the centre; with a cap of 5, a value of 5.2 becomes
                // 5.
                ringPosition += amount * c.movementSpeed * speedMultiplier * rMultiplier;
                if (ringPosition > c.movementCap)
                {
                    ringPosition = c.movementCap;
                }
                else if (ringPosition < -c.movementCap)
                {
                    ringPosition = -c.movementCap;
                }
                this.body.localPosition = new Vector3(0, ringPosition, 0);
                break;
        }
    }

    public void Rotate(float amount)
    {
        if (this.sattacK != null)
        {
            if (this.sattacK.FreezeTimer > 0)
            {
                return;
            }
        }
        this.mov.DoMove(1.25f * this.speedMultiplier);

        switch (TurnManager.instance.gameMode)
        {
            case GameMode.hang:
                // The extra -1 inverts y, so with hDir 1 a positive amount from Right or D lowers
                // the pivot, clamped to the box.
                this.pivot.localPosition += new Vector3(0, amount * c.movementSpeed * speedMultiplier * hDir * -1, 0);
                if (this.pivot.localPosition.y > hLimitMax.y)
                {
                    this.pivot.localPosition = new Vector3(this.pivot.localPosition.x, hLimitMax.y, 0);
                }
                else if (this.pivot.localPosition.y < hLimitMin.y)
                {
                    this.pivot.localPosition = new Vector3(this.pivot.localPosition.x, hLimitMin.y, 0);
                }
                break;
            case GameMode.ground:
                // With the default rotateSpeedGround of -90, a positive amount turns clockwise at
                // 90 degrees per second when the multipliers are 1.
                lRotation += amount * c.rotateSpeedGround * speedMultiplier * lMultiplier;
                this.pivot.localEulerAngles = new Vector3(0, 0, lRotation);
                break;
            case GameMode.ring:
                // The ring angle accumulates without wrapping and is written straight to the
                // pivot.
                ringRotation += amount * c.rotateSpeed * speedMultiplier * rMultiplier;
                this.pivot.localEulerAngles = new Vector3(0, 0, ringRotation);
                break;
        }
    }
}
