/*
 * Resizes a prefab label per system language, like ScaleLabel, but adds "Prefab" between the
 * UILocalize key and the language name. X scales come from Missions/MissionsScale and Y scales
 * from Missions/VerticalScale, and it runs each time the object is enabled.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

public class ScalePrefabLabel : MonoBehaviour {

	void OnEnable () {
		GetScaleValueFromKey();
	}

	void RescaleLabel(GameObject label, float scaleX, float scaleY) {
		// A zero Y scale means no vertical entry, so the existing Y is kept.
		if(scaleY != 0) {
			label.transform.localScale = new Vector3(scaleX, scaleY, label.transform.localScale.z);
		}
		else {
			label.transform.localScale = new Vector3(scaleX, label.transform.localScale.y, label.transform.localScale.z);
		}
	}

	public void GetScaleValueFromKey() {
		string language	= Application.systemLanguage.ToString();
		UILocalize label = (UILocalize) gameObject.GetComponent("UILocalize");
		string key;
		string suffix = "Prefab";
		
		key = label.key;
		// For example, "Title" on an English system becomes "TitlePrefabEnglish".
		key = key + suffix + language;
		
		float scaleX = LoadScaleXfromFile(key);
		float scaleY = LoadScaleYfromFile(key);
		// An X scale of 0, the value for a missing key, leaves the label untouched.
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
		// Each matching element overwrites scale, so the last "missionscale" element wins.
		foreach (XmlElement element in nodeList) {
			XmlNodeList subElement = element.GetElementsByTagName(key);
			if(subElement.Count > 0) {
				scale = subElement[0].InnerText;
			}
			else {
				scale = "0.0";
			}
		}

		// Parsing uses the invariant culture's decimal separator.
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
		// Each "verticalscale" element overwrites scale, so the last one wins and a missing key
		// gives 0.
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
