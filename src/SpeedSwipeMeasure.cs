using UnityEngine;

//Esta clase muestra en pantalla los valores de las distancias necesarias para hacer efecto
//sólo para testear y depurar

public class SpeedSwipeMeasure : MonoBehaviour {
	float speed;
	float swipeDeltaInScreenX;
	float swipeDeltaInScreenY;
	float distanceMeasuredInScreenDiagonal;
	
	GUIText cuadroTexto;
	
	MouseMovement paddle;
	
	// Use this for initialization
	void Start () {
		cuadroTexto = GetComponent<GUIText>();
		// The scene must contain an object named "Player1" with MouseMovement when this starts.
		// Otherwise Find returns null and Update fails.
		paddle = GameObject.Find("Player1").GetComponent<MouseMovement>();
		cuadroTexto.color = Color.red;
	}

	// Update is called once per frame
	void Update () {
		// Red shows only until the first Update. After that the text is green while a lob shot is
		// flagged and magenta otherwise.
		if(paddle.getLobShot()) cuadroTexto.color = Color.green;
		else cuadroTexto.color = Color.magenta;

		cuadroTexto.text = "distY= "+paddle.SpinDistAcumY.ToString("0.000")+"(" +paddle.maxDistToSpinY.ToString("0.000")+ ")"+ " distX= "+paddle.SpinDistAcumX.ToString("0.000")+"("+paddle.minDistToSpinX.ToString("0.000")+")";
		cuadroTexto.text+="\n";
		// The same accumulated distances are shown again, this time against the lob limits instead
		// of the spin limits.
		cuadroTexto.text+="MinLobY= "+paddle.SpinDistAcumY.ToString("0.000")+"(" +paddle.minDistToLobY.ToString("0.000")+ ")"+ " MaxLobX= "+paddle.SpinDistAcumX.ToString("0.000")+"("+paddle.maxDistToLobX.ToString("0.000")+")";
	}
}
