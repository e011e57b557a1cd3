// Replacement for NGUI's widgets (UIWidget, UILabel, UISprite, UIFilledSprite, UITexture): components
// that hold what the game writes to them (text, colour, alpha, sprite name, fill amount, texture)
// and give it back. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;

	public Color color { get { return mColor; } set { mColor = value; } }

	public float alpha
	{
		get { return mColor.a; }
		set { mColor = new Color(mColor.r, mColor.g, mColor.b, value); }
	}
}

public class UILabel : UIWidget
{
	string mText = "";

	/// <summary>Setting null leaves the text as it was, as NGUI does.</summary>
	public string text
	{
		get { return mText; }
		set { if (value != null) mText = value; }
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
	float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UIFilledSprite : UISprite { }

public class UITexture : UIWidget
{
	Material mMaterial;

	public Material material
	{
		get { if (mMaterial == null) mMaterial = new Material(); return mMaterial; }
		set { mMaterial = value; }
	}
	public Texture mainTexture { get { return material.mainTexture; } set { material.mainTexture = value; } }
}
