using UnityEngine;

public class ServerTime : MonoBehaviour {
}
