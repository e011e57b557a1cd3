using UnityEngine;

public class DecreaseScale : MonoBehaviour {

	//Scales down 'x' and 'y' size by dividing them by 1.38
	private const float magicNumber = 1.38f;

	//At start, scale down the Label
	private void Start () {
		DecreaseLabelScale();
	}

	//Decrease scale of Label
	private void DecreaseLabelScale () {
		// Only x and y shrink. For example, 1.38 becomes 1.0 and 2.76 becomes 2.0, while z is
		// kept.
		transform.localScale = new Vector3 (transform.localScale.x/magicNumber, transform.localScale.y/magicNumber, transform.localScale.z);
	}
}
