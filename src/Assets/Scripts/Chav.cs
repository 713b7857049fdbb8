using UnityEngine;

/// <summary>
/// A chav standing on the track, waiting to be bashed.
/// </summary>
public class Chav : MonoBehaviour
{
    public bool Smashed;
    public bool ChavActive;
    public bool AttackAnimationApplied;
    public Vector3 Position;

    /// <summary>
    /// Which chav this is: 1 is the girl.
    /// </summary>
    public int index;
}
