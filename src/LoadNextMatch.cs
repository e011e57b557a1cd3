/*
 * On click, asks GameState whether to retry or advance; retry reloads the current scene, and retry
 * wins when both are true.
 */
using UnityEngine;

public class LoadNextMatch : MonoBehaviour {
	private GameState gamestate;
	private bool retry;
	private bool nextMatch;
	 void OnClick () 
	{
		CheckMatch();
	}
	
	

    void CheckMatch()
	{
		gamestate = GameObject.Find("GameState").GetComponent<GameState>();
		retry = gamestate.IsRetry();
		nextMatch = gamestate.IsNextMatch();
		if(retry)
		{
			RetryMatch();
		}else if(nextMatch){
			NextMatch();
			
		}
	}
	void RetryMatch()
	{
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	void NextMatch()
	{
		
	}
	
}
