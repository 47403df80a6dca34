using UnityEngine;
/// <summary>
/// Holds the game mode and the state of the round.
/// </summary>
public class TurnManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is set before any Start reads it.
    /// </summary>
    public static TurnManager instance;
    public GameMode gameMode;
    public RoundState RoundState = RoundState.battle;
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Ends the battle. Hitable passes the defeated player's own id.
    /// </summary>
    public void PlayerWin(int playerId)
    {
        this.RoundState = RoundState.won;
    }
}

public enum GameMode
{
    hang,
    ground,
    ring,
    survival
}

public enum RoundState
{
    battle,
    won
}
