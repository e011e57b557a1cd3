using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Gates the obb download on Android storage permission. Below SDK 23 it downloads directly.
/// Otherwise it asks, waits for the Java callbacks, creates the data folder, then fetches the file.
/// </summary>
public class ApkPermissionCheck : MonoBehaviour {

    public DownloadObb downloadObb;

    private bool isPermissionGranted;
    private bool isNeverAskSelected;
    private string path;

    public void OnApplicationPause(bool appPaused)
    {
        if (appPaused)
        {
            if (isNeverAskSelected)
            {
            }
        }
        else if (!appPaused)
        {
            // On resume with "Never Ask Again" set, the app restarts so the permission state is
            // read afresh.
            if (isNeverAskSelected)
            {
                // restart the app so the OS plugin code knows you have authorized permissions after the user returns 
                RestartApp();
            }
        }
    }

    // Checks if sdk target version greater than or equal to 23, otherwise proceed
    /*
	 * Getting your files access rights is a two step process: 
     * 1) You first call the Java function, AskForPermission.  This fires up the Android dialog box that asks you if you want to give your 
     * app permission to read/write files from external storage and displays the permissions you are requesting.
     * 
     * 2) The user is presented with two choices: (A) Yes or (B) No. If the user chooses "Yes", then
     * a message is sent back to Unity to tell it that the user has agreed and Unity in turn makes a call to AskForPermission
     * again just to recheck that the permissions are in the state we desire. If the user chooses "No" we also call back into Unity and let it 
     * know that permissions were denied, and the permissions are checked again.
     * The Java side calls back into Unity's "PermissionGrantedResponse" function.
     * 
     */
    void EvaluateSdkForPermissions()
    {
        // SDK 23 is where Android moved storage permissions to runtime; older versions grant them
        // at install.
        if(SdkVersion() < 23)
        {
            Debug.Log("Android SDK < 23, proceeding to check obb availability as usual");
            downloadObb.ObbCheckAndDownload();
        }
        else if(SdkVersion() >= 23)
        {
            Debug.Log("Android SDK >= 23, requesting permissions before downloading obb files...");
            CheckPermissions();
        }
    }

    // Bring up Android dialog box for permssions
    public void CheckPermissions()
    {
        Debug.Log("Proceeding to check for permissions...");
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("AskForPermission");
    }
    // Unity script calls this method
    public void PermissionGrantedResponse(string message)
    {
        Debug.Log("Permissions (write and read) " + message);
        // Any other message leaves the previous value in place.
        if (message == "true")
        {
            isPermissionGranted = true;
        }
        else if (message == "false")
        {
            isPermissionGranted = false;
        }
       // A denial re-asks through RecheckPermission, so the dialog repeats until permission is
       // granted.
       StartCoroutine(EvaluateResponse());
    }

    public void PermissionSetToNeverAsk(string message)
    {
        Debug.Log("Permissions were set to Never Ask Again...");

        if (message == "true")
        {
            isNeverAskSelected = true;
        }
        else
        {
            isNeverAskSelected = false;
        }
    }


    IEnumerator EvaluateResponse()
    {
        Debug.Log("Evaluating response...");
        yield return new WaitForSeconds(.2f);
        RecheckPermission();
    }

    void RecheckPermission()
    {
        if (isPermissionGranted)
        {
            Debug.Log("Persmission granted... attempting to download obb");
            // The folder must exist before FetchObbFile, and path must already be set through
            // SetPath.
            CreateFolder();
            downloadObb.FetchObbFile();
        }
        else if (!isPermissionGranted)
        {
            Debug.Log("Permission not granted, checking permissions again...");
            CheckPermissions();
        }
    }

    public int SdkVersion()
    {
        // Reads Build.VERSION.SDK_INT through JNI.
        var clazz = AndroidJNI.FindClass ("android.os.Build$VERSION");
        var fieldID = AndroidJNI.GetStaticFieldID (clazz, "SDK_INT", "I");
        var sdkVersion = AndroidJNI.GetStaticIntField (clazz, fieldID);
        return sdkVersion;
    }
    void CreateFolder()
    {
        if (!Directory.Exists(path))
        {
            Debug.Log("Creating directory..." + path);
            try
            {
                Directory.CreateDirectory(path);
            }
            catch (System.UnauthorizedAccessException e)
            {
                Debug.Log("Message: " + e.Message);
                // Restarts only while gameRestarted is still 0. RestartApp sets it to 1, so this
                // error triggers a restart only while that stored flag is unset.
                if (PlayerPrefs.GetInt("gameRestarted", 0) == 0)               
                {
                    RestartApp();
                }
            }
        }
        else
        {
            Debug.Log("Directory already exits...");
        }
    }

    void RestartApp()          //IMPORTANT: if a user checks "Never Ask Again", then Unity needs to restart the game, so Android is forced to check permissions
    {
        //If the user has stated that permissions are NOT to be asked again, then
        // Android "thinks" that the permissions have not changed, therefore Unity needs to restart the game so the data path can be evaluated        
        Debug.Log("Restarting game...");
        Debug.Log("Setting flag to know if game was restarted");
        // Set before the Java call, since the restart ends this run.
        PlayerPrefs.SetInt("gameRestarted", 1);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("RestartApp");
    }

    /*
     * Call a Java function to show an explanation dialog as to why we are asking for permissions.
     * Explanations are best used for when users won't expect why you are asking for
     * a certain permission.
    */
    public void ShowExplanationDialog()
    {
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("ShowExplanationDialog");
    }

    //Set external data path (this arrives as a parameter from your Obb Script
    public void SetPath(string filePath)
    {
        path = filePath;
    }
}
