using UnityEngine;
/// <summary>
/// Contains info that is used by both characters
/// </summary>
public class CGlobalStats : MonoBehaviour
{
    public float movementSpeed = 1.0f;
    public float rotateSpeed = 15.0f;
    /// <summary>
    /// Negative, so ground-mode turning runs opposite to ring mode's rotateSpeed for the same
    /// input.
    /// </summary>
    public float rotateSpeedGround = -90.0f;
    public float movementCap = 5.0f;
}
