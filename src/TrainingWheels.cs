using UnityEngine;

/// <summary>
/// Enlarges the parent's sphere collider and scales this wheel and the sibling "Circle" to match,
/// when the wheels power-up is on.
/// </summary>
public class TrainingWheels : MonoBehaviour {
	const float incrementPercentage = 0.25f; 	//porcentaje del tamaño del collider que agranda la rueda
	const float wheelScaleFactor = 2f; //el factor con el que se multiplica el tamaño de incremento para dar a la rueda
	bool isScaled;
	float addedScale = 0.0f;
	
	void OnEnable(){ //incializa el collider y la escala de la rueda si el powerup esta activado
		if(EncryptedPlayerPrefs.GetString("power") == "wheels"
		|| EncryptedPlayerPrefs.GetString("isWheel") == "true") {
			// isScaled keeps the growth from compounding when the object is disabled and
			// re-enabled.
			if (!isScaled){
				ModifyColliderScales(gameObject);
				isScaled = true;
			}
		}
	}
	
		
	void ModifyColliderScales(GameObject wheel){ //modifica el tamaño de la rueda para que se adapte al nuevo collider
		SphereCollider collider;
		GameObject parent;
		parent = wheel.transform.parent.gameObject;
		collider = parent.GetComponent<SphereCollider>();		
		GameObject circle = parent.transform.FindChild("Circle").gameObject;
		
		float radius = collider.radius;
		// Sized to the old radius first, then overwritten by SetWheelScale below.
		wheel.transform.localScale = new Vector3(radius, radius, 0);
		
		
		// Example: radius 0.4 gives 0.4 * 0.25 + 0.4 = 0.5 for the collider, and 0.5 * 2 = 1.0 for
		// the wheel and circle scale.
		float newScale = CalculateNewColliderSize(radius);
		// Holds the new collider radius itself, not the difference from the old one.
		addedScale = newScale;
		SetWheelScale(wheel, newScale);
		SetCircleScale(circle, newScale);
		SetColliderRadius(collider, newScale);
	}
	
	void SetColliderRadius(SphereCollider target, float newRadius){ //altera el tamaño del collider
			target.radius = newRadius;
	}
	
	void SetWheelScale(GameObject wheel, float scaleSize){ //altera el tamaño de la rueda
		Vector3 newScale = new Vector3(); //factor de incremento = scaleSize*wheelScaleFactor
		float scaleWheel = scaleSize*wheelScaleFactor;
		newScale = new Vector3(scaleWheel, scaleWheel, 0);
		wheel.transform.localScale = newScale;
	}
	
	void SetCircleScale(GameObject circle, float scaleSize){ //altera el tamaño del circulo verde debajo de la rueda
		Vector3 newScale = new Vector3(); //factor de incremento = scaleSize*wheelScaleFactor
		float scaleCircle = scaleSize*wheelScaleFactor;
		newScale = new Vector3(scaleCircle, scaleCircle, 0);
		circle.transform.localScale = newScale;
	}

	/// <summary>
	/// Grows the radius by incrementPercentage, so 1.0 becomes 1.25.
	/// </summary>
	float CalculateNewColliderSize(float colliderRadius){ //incrementa el tamaño del collider al activar el powerup en base a un porcentaje del tamaño inicial
		float startingWidth = colliderRadius;
		
		startingWidth = (startingWidth*incrementPercentage) + startingWidth;
		return startingWidth;
	}
	
	public float GetAddedScale(){
		return addedScale;
	}
}
