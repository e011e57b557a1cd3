/*
 * Keeps two hit flags in step over a network view: the side that writes sends them in a fixed
 * order, and the side that reads copies them back into the public fields.
 */
using UnityEngine;

public class NetworkBallSerializer : MonoBehaviour {

    public bool player1Hit;
    public bool player2Hit;

    // Use this for initialization
    void Start () 
    {
    }

    /// <summary>
    /// The two Serialize calls must come in the same order in both branches. The locals are passed
    /// by ref, so on reading they receive the streamed values.
    /// </summary>
    void OnSerializeNetworkView(BitStream stream,NetworkMessageInfo info)
    {
        bool position1 = false;
        bool position2 = false;
        if (stream.isWriting)
        {
            position1 = player1Hit;
            position2 = player2Hit;
            stream.Serialize(ref position1);
            stream.Serialize(ref position2);
        }
        else
        {
            stream.Serialize(ref position1);
            stream.Serialize(ref position2);
            player1Hit = position1;
            player2Hit = position2;
        }
       
	}
}
