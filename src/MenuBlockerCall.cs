using UnityEngine;

/// <summary>
/// Empty component; the class name differs from the file name.
/// </summary>
public class MenuBlockerCall : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
    
    }
    
    // Update is called once per frame
    void Update ()
    {
    
    }
}
