/*
 * Checks for a main expansion file at startup and loads the next scene once it exists. Start keeps
 * the screen awake and finds the expansion directory and main file path. DownloadExpansion then
 * picks a route: an existing file goes straight to polling, SDKs below 23 fetch directly, and SDK
 * 23 and above hand the directory to ApkPermissionCheck. The loadLevel coroutine polls every half
 * second until a main file path appears, then loads nextScene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class DownloadObb : MonoBehaviour{

	private string expPath;
	private string logtxt;
	/// <summary>
	/// Makes DownloadExpansion run its checks at most once per instance.
	/// </summary>
	private bool alreadyLogged = false;
	private bool downloadStarted = false;
	private string nextScene = "Splash";
	private string mainPath;

	private ApkPermissionCheck apkPermission;

	static Dictionary<string, int> pb;


	void Start(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		apkPermission = GetComponent<ApkPermissionCheck> ();


		ObbCheckAndDownload();

	}

	public void ObbCheckAndDownload() {
		CheckExpansionFilePaths ();
		LoadScene ();
	}
	private IEnumerator LoadNextSceneCoroutine(){
		yield return new WaitForSeconds(2);
		Application.LoadLevel ("Splash");
	}

	private void LoadScene()
	{
		log("Game running on Android, proceeding to download expansion files");
		DownloadExpansion();
	}
	
	private void LoadNextScene()
	{
		log("Loading scene: " + nextScene);
		
		Application.LoadLevel(nextScene);
	}

	private void log(string t){
		// Every message also builds up in logtxt, one per line.
		logtxt += t + "\n";
		Debug.Log ("DownloadObb - report: " + t);
	}

	private void LocalizeWelcomeLabel(){
		UILabel title = GameObject.Find("Label").GetComponent<UILabel>();
		
		String lang = Application.systemLanguage.ToString();
		log ("Language: " + lang);
		switch(lang){
			case "English":
				title.text = "PLEASE WAIT. . .";
				break;
			case "Spanish":
				title.text = "POR FAVOR ESPERA. . .";
				break;
			default:
				title.text = "PLEASE WAIT. . .";
				break;
		}
	}
	
	private void CheckExpansionFilePaths()
	{
		log("CheckExpansionFilePaths method...");
		expPath = GooglePlayDownloader.GetExpansionFilePath();

		if (expPath == null)
		{
			log("External storage is not available!");
		}
		else
		{
			// mainPath stays null when external storage is unavailable, which sends
			// DownloadExpansion to the fetch route.
			mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
		}
		
	}
	
	private void DownloadExpansion()
	{
		log("DownloadExpansion method...");

		if(!alreadyLogged){
			alreadyLogged = true;
			log ("expPath = " + expPath);

			if(mainPath != null){
				log("Main = " + mainPath);
				// Logs the main file path with its first expPath.Length characters removed.
				log("Main = " + mainPath.Substring(expPath.Length));
				StartCoroutine(loadLevel());
			}else{
				log ("Main = NOT AVAILABLE, starting .obb Fetch");

				if(apkPermission.SdkVersion() < 23){
					Debug.Log ("Android SDK < 23, proceeding to check obb availability as usual");
					FetchObbFile();
				}else if(apkPermission.SdkVersion() >= 23){
					Debug.Log ("Android SDK >= 23, requesting permissions before downloading obb files...");
					apkPermission.SetPath(expPath);
					apkPermission.CheckPermissions();
				}
			}
		}
	}

	/// <summary>
	/// Public, so other components can start the fetch, after which loadLevel polls until the file
	/// is found.
	/// </summary>
	public void FetchObbFile(){
		GooglePlayDownloader.FetchOBB();

		StartCoroutine(loadLevel());
	}
	protected IEnumerator loadLevel(){
		do{
			// The wait comes before each check, so even a file that is already present delays the
			// scene load by half a second.
			yield return new WaitForSeconds(0.5f);		
			mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
			log ("waiting mainPath: " + mainPath);
		}while(mainPath == null);

		LoadNextScene();
	}

}
