/*
 * On click, passes the text of the "IpInput/Label" label to Connect on the "Connection" object.
 */
using UnityEngine;

public class ConnectButton : MonoBehaviour 
{
void OnClick() 
{
GameObject.Find("Connection").GetComponent<ConnectionScript>().Connect(GameObject.Find("IpInput/Label").GetComponent<UILabel>().text);
}
}
