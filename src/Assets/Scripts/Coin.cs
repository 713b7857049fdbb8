using UnityEngine;

public enum CoinDestroyReason
{
    PLAYER_PICKUP,
    LEFT_BEHIND
}

/// <summary>
/// A coin on the track.
/// </summary>
public class Coin : MonoBehaviour
{
    public bool IsActive;
    public Vector3 Position;
    public int MonetaryValue = 1;
    public Transform m_ObjectTransform;
}
