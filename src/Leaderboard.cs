using UnityEngine;

public class Leaderboard : MonoBehaviour {
}
