/*
 * Drives a new-opponent button. It is hidden for friends matches. A click tears down the current
 * Connection object and rebuilds it from the Online/Connection prefab. Update polls each frame
 * until the old object is gone, then instantiates the replacement and keeps it across scene loads.
 * Except in the Windows editor, the Windows player or the macOS editor, it then restarts
 * matchmaking through the service stored in crossPlayService.
 */
using System;
using UnityEngine;

public class ChangeOpponentChooser : MonoBehaviour
{
	private void OnEnable()
	{
		this.EnableNewOpponentButton();
		// Marks the session as end-of-match, so a later disconnect retires the rematch button
		// instead of opening the end-connection window.
		GameObject.Find("Connection").SendMessage("SetEndGameOnline", true);
	}

	private void OnClick()
	{
		Debug.Log("OnClick - Destroying connection");
		this.DestroyOldConnection();
	}

	private void Update()
	{
		this.CheckConnectionDestroy();
	}

	/// <summary>
	/// crossPlayService 0 searches through Game Center and 1 through Google Play; any other value
	/// starts no search.
	/// </summary>
	private void SetCrossplayConnection()
	{
		int crossPlayService = EncryptedPlayerPrefs.GetInt("crossPlayService");
		if (crossPlayService == 0)
		{
			Debug.Log("SetCrossplayConnection - Find new Rival: Gamecenter");
			this.FindNewOpponentGamecenter();
		}
		else if (crossPlayService == 1)
		{
			Debug.Log("SetCrossplayConnection - Find new Rival: Google Play");
			this.FindNewOpponentGooglePlay();
		}
	}

	/// <summary>
	/// roomselected defaults to 1; only 0, the friends room, hides the button.
	/// </summary>
	private void EnableNewOpponentButton()
	{
		int num = 0;
		num = EncryptedPlayerPrefs.GetInt("roomselected", 1);
		if (num == 0)
		{
			Debug.Log("ChangeOpponentSelector - NewOpponentButton deactivated, match with friends.");
			base.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Copies the old connection's remote IP and server role for EditorReconnect before destroying
	/// it.
	/// </summary>
	private void EnableNewOpponentButtonEditor()
	{
		ConnectionScript component = GameObject.Find("Connection").GetComponent<ConnectionScript>();
		this.remoteIp = component.remoteIp;
		this.isServer = component.soyServer;
		this.DestroyOldConnection();
	}

	private void DestroyOldConnection()
	{
		Network.Disconnect();
		UnityEngine.Object.Destroy(GameObject.Find("Connection"));
		EncryptedPlayerPrefs.SetInt("opponentranking", 0);
		this.isConnectionDestroyed = true;
	}

	/// <summary>
	/// Destroy only takes effect after the current Update, so the flag waits until Find no longer
	/// returns the old object before a replacement with the same name is built.
	/// </summary>
	private void CheckConnectionDestroy()
	{
		if (this.isConnectionDestroyed && !GameObject.Find("Connection"))
		{
			Debug.Log("ChangeOpponentChooser - Connection destroyed. Making a new one");
			this.isConnectionDestroyed = false;
			this.RestoreConnection();
		}
	}

	private void RestoreConnection()
	{
		if (!GameObject.Find("Connection"))
		{
			Debug.Log("ChangeOpponentChooser - Reinstantiates Connection prefab");
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Online/Connection", typeof(GameObject)));
			gameObject.name = "Connection";
			gameObject.transform.position = Vector3.zero;
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
			this.ChooseReconnection();
		}
	}

	private void ChooseReconnection()
	{
		if (!(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXEditor))
		{
			this.SetCrossplayConnection();
		}
	}

	private void EditorReconnect()
	{
		ConnectionScript component = GameObject.Find("Connection").GetComponent<ConnectionScript>();
		if (this.isServer)
		{
			component.StartServer();
		}
		else
		{
			component.Connect(this.remoteIp);
		}
	}

	private void FindNewOpponentGooglePlay()
	{
		int num = EncryptedPlayerPrefs.GetInt("roomselected", 1);
		GameObject.Find("Connection").GetComponent<GooglePlayMatchMake>().RoomNextRivalMatch(num);
	}

	private void FindNewOpponentGamecenter()
	{
	}

	private bool isConnectionDestroyed;

	private string remoteIp;

	private bool isServer;
}
