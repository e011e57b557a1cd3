// Replacement for NGUI's Localization and UILocalize. The language file is the text asset named after
// the language under Resources/ (NGUI's "key = value" lines, "//" comments, "\n" for a new line);
// a key with no entry, or any key when the language has no file, reads as the key itself.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInstance;
	string mLanguage;
	Dictionary<string, string> mDictionary = new Dictionary<string, string>();

	/// <summary>The one in the scene, or a new one on a kept object "_Localization".</summary>
	public static Localization instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = Object.FindObjectOfType<Localization>();
				if (mInstance == null)
				{
					GameObject go = new GameObject("_Localization");
					DontDestroyOnLoad(go);
					mInstance = go.AddComponent<Localization>();
				}
			}
			return mInstance;
		}
	}

	/// <summary>Setting it loads that language's file and localizes every active UILocalize again.</summary>
	public string currentLanguage
	{
		get { return mLanguage; }
		set
		{
			mLanguage = value;
			mDictionary = new Dictionary<string, string>();
			TextAsset asset = Resources.Load(value, typeof(TextAsset)) as TextAsset;
			if (asset != null && asset.text != null) Read(asset.text);
			foreach (UILocalize loc in Object.FindObjectsOfType<UILocalize>()) loc.Localize();
		}
	}

	void Read(string text)
	{
		foreach (string raw in text.Split('\n'))
		{
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("//")) continue;
			int eq = line.IndexOf('=');
			if (eq <= 0) continue;
			mDictionary[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
		}
	}

	public string Get(string key)
	{
		string val;
		return mDictionary.TryGetValue(key, out val) ? val : key;
	}
}

public class UILocalize : MonoBehaviour
{
	/// <summary>Key of the text; when empty, the label's own text becomes the key.</summary>
	public string key;
	string mLanguage;
	bool mStarted;

	void OnEnable()
	{
		if (mStarted && mLanguage != Localization.instance.currentLanguage) Localize();
	}

	void Start()
	{
		mStarted = true;
		Localize();
	}

	/// <summary>Puts the current language's text for key on the label of this object.</summary>
	public void Localize()
	{
		Localization loc = Localization.instance;
		UILabel lbl = GetComponent<UILabel>();
		if (string.IsNullOrEmpty(key) && lbl != null) key = lbl.text;
		if (lbl != null) lbl.text = loc.Get(key);
		mLanguage = loc.currentLanguage;
	}
}
