using UnityEngine;

public class FacebookLeaderboard : MonoBehaviour {
}
