// Replacement for NGUI's input controls (UISlider, UIInput, UIButton, UIDragObject). The UI camera's
// part (a finger moving the slider, typing, dragging) is played by the host: it sets sliderValue,
// sends OnInput with the typed characters, or sends OnDrag with the pointer's movement.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	/// <summary>Gets functionName when the value changes; the slider's own object when none is set.</summary>
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	float rawValue = 1f;

	public float sliderValue
	{
		get { return rawValue; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (rawValue == val) return;
			rawValue = val;
			GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
			receiver.SendMessage(functionName, rawValue, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class UIInput : MonoBehaviour
{
	public string text = "";
	/// <summary>Gets functionName (with the text) on submit; the input's own object when none is set.</summary>
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";

	// Typed characters arrive as the UI camera sends them; a new line submits.
	void OnInput(string input)
	{
		foreach (char c in input)
		{
			if (c == '\n' || c == '\r')
			{
				GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
				receiver.SendMessage(functionName, text, SendMessageOptions.DontRequireReceiver);
			}
			else text += c;
		}
	}
}

public class UIButton : MonoBehaviour { }

public class UIDragObject : MonoBehaviour
{
	/// <summary>How much of the drag moves the object on each axis (0 locks the axis).</summary>
	public Vector3 scale = Vector3.one;

	// The UI camera sends the pointer's movement while the object is held.
	void OnDrag(Vector2 delta)
	{
		if (!enabled) return;
		transform.localPosition += Vector3.Scale(new Vector3(delta.x, delta.y, 0f), scale);
	}
}
