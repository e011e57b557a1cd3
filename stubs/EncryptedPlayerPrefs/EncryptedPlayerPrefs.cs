// Replacement for the EncryptedPlayerPrefs helper: values are stored through PlayerPrefs under their
// own key, readable, with an MD5 check value of key, value and one of the game's `keys` under a
// companion key. A value whose check value does not match (edited by hand) reads as the default.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	/// <summary>Secret words set by the game before it stores anything.</summary>
	public static string[] keys;

	const string CheckSuffix = "_check";

	static string Check(string key, string value)
	{
		string salt = "";
		if (keys != null && keys.Length > 0)
		{
			int sum = 0;
			foreach (char c in key) sum += c;
			salt = keys[sum % keys.Length];
		}
		byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(key + "|" + value + "|" + salt));
		var sb = new StringBuilder();
		foreach (byte b in hash) sb.Append(b.ToString("x2"));
		return sb.ToString();
	}

	static bool Verified(string key, string value)
	{
		return PlayerPrefs.HasKey(key) && PlayerPrefs.GetString(key + CheckSuffix, null) == Check(key, value);
	}

	static string Text(float value) { return value.ToString("R", CultureInfo.InvariantCulture); }

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.SetString(key + CheckSuffix, Check(key, value.ToString(CultureInfo.InvariantCulture)));
	}
	public static void SetFloat(string key, float value)
	{
		PlayerPrefs.SetFloat(key, value);
		PlayerPrefs.SetString(key + CheckSuffix, Check(key, Text(value)));
	}
	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
		PlayerPrefs.SetString(key + CheckSuffix, Check(key, value ?? ""));
	}

	public static int GetInt(string key) { return GetInt(key, 0); }
	public static int GetInt(string key, int defaultValue)
	{
		int value = PlayerPrefs.GetInt(key, defaultValue);
		return Verified(key, value.ToString(CultureInfo.InvariantCulture)) ? value : defaultValue;
	}
	public static float GetFloat(string key) { return GetFloat(key, 0f); }
	public static float GetFloat(string key, float defaultValue)
	{
		float value = PlayerPrefs.GetFloat(key, defaultValue);
		return Verified(key, Text(value)) ? value : defaultValue;
	}
	public static string GetString(string key) { return GetString(key, ""); }
	public static string GetString(string key, string defaultValue)
	{
		string value = PlayerPrefs.GetString(key, defaultValue);
		return Verified(key, value ?? "") ? value : defaultValue;
	}
}
