// Replacement for NGUI's NGUITools helpers used by the game.
using UnityEngine;

public static class NGUITools
{
	/// <summary>Instantiates the prefab (named "NAME(Clone)") under the parent, at its origin, with unit scale.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}
}
