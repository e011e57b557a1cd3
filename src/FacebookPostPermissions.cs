/*
 * On click, requests a Facebook login with publish permission through FacebookInit.
 */
using UnityEngine;

public class FacebookPostPermissions : MonoBehaviour {



    void OnClick(){
        GameObject.Find("FacebookGO").GetComponent<FacebookInit>().LoginFacebookPublishPermission();

    }

}
