/*
 * Pauses the game through GamePause on the GameState object when clicked.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {

    void OnClick()
    {           

        GameObject.Find("GameState").GetComponent<GamePause>().pauseGame();
        
    }
}
