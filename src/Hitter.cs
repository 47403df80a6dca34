/*
 * Reports each contact to the struck object's Hitable, which returns hit, deflect or miss, and
 * then raises this component's hit or deflect event to match. Trigger entry and collision entry
 * both go through the same handler.
 */
using UnityEngine;
using UnityEngine.Events;

public class Hitter : MonoBehaviour
{
    public Source source;
    public AttackType attackType;
    public UnityEvent OnMissEvent;
    public UnityEvent OnHitEvent;
    public UnityEvent OnDeflectEvent;

    public void OnTriggerEnter2D(Collider2D collision)//since they aren't rigidbodies here trigger enter counts as collision enter too
    {
        // The struck object is expected to carry a Hitable, because the result of GetComponent is
        // used directly.
        HitResult result = collision.gameObject.GetComponent<Hitable>().TakeHit(this);
        HandleCollision(collision,result);
    }
    public void OnCollisionEnter2D(Collision2D collision)
    {
        HitResult result = collision.gameObject.GetComponent<Hitable>().TakeHit(this);
        HandleCollision(collision.collider, result);
    }
    private void HandleCollision(Collider2D collision,HitResult result)
    {
        switch(result)
        {
            // A miss raises nothing; OnMissEvent is not invoked on this path.
            case HitResult.miss:
                break;
            case HitResult.hit:
                if (OnHitEvent != null)
                {
                    OnHitEvent.Invoke();
                }
                break;
            case HitResult.deflect:
                if (OnDeflectEvent != null)
                {
                    OnDeflectEvent.Invoke();
                }
                break;
        }
    }
}
