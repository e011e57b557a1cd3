// Replacement for NGUI's layout pieces (UIGrid, UIPanel, UIAnchor, UIAtlas). UIGrid really places its
// children; the others only keep what the game sets on them.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	/// <summary>Set to lay the children out again on the next frame.</summary>
	public bool repositionNow;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	/// <summary>Lays the active children in rows of maxPerLine cells (one row when 0), in hierarchy order.</summary>
	public void Reposition()
	{
		int x = 0;
		int y = 0;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf) continue;
			t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public Vector4 clipRange;
}

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera;
}

public class UIAtlas : MonoBehaviour
{
	public UIAtlas replacement;
}
