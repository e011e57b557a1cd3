// Stand-in for the Android expansion-file (.obb) downloader plugin: the expansion folder lies under
// Application.persistentDataPath and the main file is reported present there, so nothing is fetched.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
	// Plain settings: the expansion folder (under persistentDataPath) and the main file's name.
	public static string expansionFolder = "obb";
	public static string mainFileName = "main.obb";

	public static string GetExpansionFilePath()
	{
		return Path.Combine(Application.persistentDataPath, expansionFolder);
	}

	public static string GetMainOBBPath(string expansionFilePath)
	{
		if (expansionFilePath == null)
			return null;
		return Path.Combine(expansionFilePath, mainFileName);
	}

	public static void FetchOBB()
	{
		Debug.Log("GooglePlayDownloader: FetchOBB (the main expansion file is already present)");
	}
}
