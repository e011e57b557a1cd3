/*
 * On click, calls StartServer on the ConnectionScript of the "Connection" object.
 */
using UnityEngine;

public class StartServerButton : MonoBehaviour 
{
void OnClick() 
{
GameObject.Find("Connection").GetComponent<ConnectionScript>().StartServer();
}
}
