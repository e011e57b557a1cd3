/*
 * Resizes a localized label per system language. The lookup key is the UILocalize key with the
 * language name appended. X scales come from Missions/MissionsScale and Y scales from
 * Missions/VerticalScale. A zero X scale leaves the label unchanged, and a zero Y scale keeps the
 * current Y.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

public class ScaleLabel : MonoBehaviour {
	
	void OnEnable () {
		GetScaleValueFromKey();
	}

	void RescaleLabel(GameObject label, float scaleX, float scaleY) {
		// A Y scale of 0 means no vertical entry, so the existing Y is kept.
		if(scaleY != 0) {
			label.transform.localScale = new Vector3(scaleX, scaleY, label.transform.localScale.z);
		}
		else {
			label.transform.localScale = new Vector3(scaleX, label.transform.localScale.y, label.transform.localScale.z);
		}
	}

	public void GetScaleValueFromKey() {
		UILocalize label = (UILocalize) gameObject.GetComponent("UILocalize");
		string key;
		
		key = label.key;
		// For example, key "Title" on an English system becomes "TitleEnglish".
		key += Application.systemLanguage.ToString();

		float scaleX = LoadScaleXfromFile(key);
		float scaleY = LoadScaleYfromFile(key);
		// A missing key yields 0, which skips rescaling entirely.
		if(scaleX > 0)
			RescaleLabel(gameObject, scaleX, scaleY);
	}
	
	/// <summary>
	/// This overload builds the key from the given object's UILocalize component.
	/// </summary>
	public void GetScaleValueFromKey(GameObject label) {
		string language	= Application.systemLanguage.ToString();
		UILocalize uiLabel = (UILocalize) label.GetComponent("UILocalize");
		string key;
		
		key = uiLabel.key;
		key += language;

		float scaleX = LoadScaleXfromFile(key);
		float scaleY = LoadScaleYfromFile(key);
		if(scaleX > 0)
			RescaleLabel(gameObject, scaleX, scaleY);
	}

	float LoadScaleXfromFile(string key) {
		TextAsset textFile = (TextAsset) Resources.Load("Missions/MissionsScale");
		XmlDocument texto = new XmlDocument();
		texto.LoadXml(textFile.text);
		string scale=string.Empty;
		float tmpScale = 0f;
		XmlNodeList nodeList = texto.GetElementsByTagName("missionscale");
		// Every "missionscale" element is visited, so the last one decides the result.
		foreach (XmlElement element in nodeList) {
			XmlNodeList subElement = element.GetElementsByTagName(key);
			if(subElement.Count > 0) {
				scale = subElement[0].InnerText;
			}
			else {
				// "0.0" marks the key as absent for this element.
				scale = "0.0";
			}
		}

		// float.Parse uses the invariant culture, so the XML values use a dot as decimal
		// separator.
		tmpScale = float.Parse(scale, CultureInfo.InvariantCulture);

		return tmpScale;
	}

	float LoadScaleYfromFile(string key) {
		TextAsset textFile = (TextAsset) Resources.Load("Missions/VerticalScale");
		XmlDocument texto = new XmlDocument();

		texto.LoadXml(textFile.text);

		string scale=string.Empty;
		float tmpScale = 0f;
		XmlNodeList nodeList = texto.GetElementsByTagName("verticalscale");
		foreach (XmlElement element in nodeList) {
			XmlNodeList subElement = element.GetElementsByTagName(key);
			if(subElement.Count > 0) {
				scale = subElement[0].InnerText;
			}
			else {
				scale = "0.0";
			}
		}

		tmpScale = float.Parse(scale, CultureInfo.InvariantCulture);

		return tmpScale;
	}
}
