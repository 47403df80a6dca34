/*
 * Reads keyboard input each frame while the round is in battle and sends it to two characters. The
 * arrow keys and right Control drive the A movement and the scorpion attack, and WASD and Q drive
 * the B movement and the spider attack. Held keys call Move or Rotate with the frame time, signed
 * for direction, so speeds are per second. Attack keys fire once per press. A static instance lets
 * the touch input and hit handling reach these references and the battle-gated attack methods.
 */
using UnityEngine;
/// <summary>
/// Contains all inputs from controlers
/// </summary>
public class CControls : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays unset until this component has started.
    /// </summary>
    public static CControls instance;
    public CMovement AMovement;
    public CMovement BMovement;
    public SpiderAttack BAttack;
    public ScorpionAttack AAttack;
    public MoveFromTO spideMove;
    public MoveFromTO scorpMove;
    void Start()
    {
        instance = this;
    }
    void Update()
    {
        if (TurnManager.instance.RoundState == RoundState.battle)
        {//ARROW KEYS
            // The else-if means Up wins over Down when both are held; Right wins over Left and W
            // over S the same way.
            if (Input.GetKey(KeyCode.UpArrow))
            {
                AMovement.Move(Time.deltaTime * 1f);
            }
            else if (Input.GetKey(KeyCode.DownArrow))
            {
                AMovement.Move(Time.deltaTime * -1f);
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                AMovement.Rotate(Time.deltaTime * 1f);
            }
            else if (Input.GetKey(KeyCode.LeftArrow))
            {
                AMovement.Rotate(Time.deltaTime * -1);
            }
            if (Input.GetKeyDown(KeyCode.RightControl))
            {
                AAttack.Shoot();
            }


            //WASD
            if (Input.GetKey(KeyCode.W))
            {
                BMovement.Move(Time.deltaTime * 1f);
            }
            else if (Input.GetKey(KeyCode.S))
            {
                BMovement.Move(Time.deltaTime * -1f);
            }
            if (Input.GetKey(KeyCode.D))
            {
                BMovement.Rotate(Time.deltaTime * 1f);
            }
            else if (Input.GetKey(KeyCode.A))
            {
                BMovement.Rotate(Time.deltaTime * -1);
            }
            if (Input.GetKeyDown(KeyCode.Q))
            {
                BAttack.Shoot();
            }
        }
    }

    /// <summary>
    /// Used by the touch buttons, this applies the same battle-state gate as Update before firing.
    /// </summary>
    public void ScorpionAttack()
    {
        if (TurnManager.instance.RoundState != RoundState.battle)
        {
            return;
        }
        AAttack.Shoot();
    }

    public void SpiderAttack()
    {
        if (TurnManager.instance.RoundState != RoundState.battle)
        {
            return;
        }
        BAttack.Shoot();
    }

    /// <summary>
    /// Player id 2 enables the scorpion mover and id 1 the spider mover, each of which slides once
    /// and then disables itself; any other id does nothing.
    /// </summary>
    public void WinnerImg(int playerId)
    {
        if (playerId == 2)
        {
            scorpMove.enabled = true;
        }
        if (playerId == 1)
        {
            spideMove.enabled = true;
        }
    }

}
