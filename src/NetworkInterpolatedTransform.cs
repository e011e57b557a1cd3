using UnityEngine;

/// <summary>
/// Sits on the remote player's copy in an online match (NetSync looks it up on "Player2").
/// Smoothing the remote copy's transform between network updates is left to the engine's network
/// sync, which sends no state here, so the component holds nothing of its own.
/// </summary>
public class NetworkInterpolatedTransform : MonoBehaviour {
}
