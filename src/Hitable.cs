/*
 * Decides what a Hitter's source does to this object and fires the matching events. In every mode
 * but survival it checks takeHit and then deflectHit; in survival it checks the Coop lists
 * instead. The first list that holds the source wins, so a source in both the hit and deflect
 * lists counts as a hit. A versus melee hit invokes OnDeath and, for a nonzero playerId, passes
 * that id to the controls' WinnerImg and the turn manager's PlayerWin; a versus web hit invokes
 * OnWeb. The result goes back to the Hitter, which fires its own events.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
/// <summary>
/// Hitable; refrences sources (Hitters) that injure them or are deflected.
/// Calls onEvents when they get hurt.
/// </summary>
public class Hitable : MonoBehaviour
{
    public List<Source> takeHit = new List<Source>();
    public List<Source> deflectHit = new List<Source>();
    public List<Source> takeHitCoop = new List<Source>();
    public List<Source> deflectHitCoop = new List<Source>();
    public UnityEvent takeHitEvent;
    public UnityEvent deflectHitEvent;
    /// <summary>
    /// Zero marks an object that reports no win; only nonzero ids reach WinnerImg and PlayerWin.
    /// </summary>
    public int playerId;

    [Header("Only use with more than just Hitter in the stack.")]
    public UnityEvent OnDeath;//plumb this to the animator
    public UnityEvent OnWeb;
    /// <summary>
    /// Is this hitter lethal?
    /// </summary>
    /// <param name="hitter"></param>
    /// <returns></returns>
    public HitResult TakeHit(Hitter hitter)
    {
        if (TurnManager.instance.gameMode != GameMode.survival)//vs against mode
        {
            //treat as always hit heap
            for (int i = 0; i < this.takeHit.Count; i++)
            {
                if (this.takeHit[i] == hitter.source)
                {
                    if (this.takeHitEvent != null)
                    {
                        this.takeHitEvent.Invoke();
                    }
                    // Only versus hits add death or web effects; coop hits raise takeHitEvent and
                    // nothing more.
                    if (hitter.attackType == AttackType.melee)
                    {
                        if (this.OnDeath != null)
                        {
                            this.OnDeath.Invoke();
                            if (this.playerId != 0)
                            {
                                // The win report sits inside the OnDeath check, so it runs only
                                // when that event is assigned.
                                CControls.instance.WinnerImg(this.playerId);
                                TurnManager.instance.PlayerWin(playerId);
                            }
                        }
                    }
                    else if (hitter.attackType == AttackType.web)
                    {
                        if (this.OnWeb != null)
                        {
                            this.OnWeb.Invoke();
                        }
                    }
                    return HitResult.hit;
                }
            }
            for (int i = 0; i < this.deflectHit.Count; i++)
            {
                if (this.deflectHit[i] == hitter.source)
                {
                    if (this.deflectHitEvent != null)
                    {
                        this.deflectHitEvent.Invoke();
                    }
                    return HitResult.deflect;
                }
            }
        }
        else//COOP mode
        {
            //treat as always hit heap
            for (int i = 0; i < this.takeHitCoop.Count; i++)
            {
                if (this.takeHitCoop[i] == hitter.source)
                {
                    if (this.takeHitEvent != null)
                    {
                        this.takeHitEvent.Invoke();
                    }
                    return HitResult.hit;
                }
            }
            for (int i = 0; i < this.deflectHitCoop.Count; i++)
            {
                if (this.deflectHitCoop[i] == hitter.source)
                {
                    if (this.deflectHitEvent != null)
                    {
                        this.deflectHitEvent.Invoke();
                    }
                    return HitResult.deflect;
                }
            }
        }
        // A source missing from both lists of the active mode passes as a miss and raises no
        // events here.
        return HitResult.miss;
    }
}
