/*
 * Resumes the game through GamePause on the GameState object when clicked.
 */
using UnityEngine;

public class ResumePauseButton : MonoBehaviour {

    void OnClick()
    {

        GameObject.Find("GameState").GetComponent<GamePause>().unpauseGame();
        
    }	
}
