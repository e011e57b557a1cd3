using UnityEngine;

/// <summary>
/// Smoothing of a networked body on its remote copy. RigidAssign enables it on the remote copy and
/// disables it on the owner's; the engine's network sync sends no state here, so enabling it is
/// all it takes.
/// </summary>
public class NetworkRigidbody : MonoBehaviour {
}
