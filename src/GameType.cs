// Written from its callers: the game modes, saved as the int pref "currentgame" and cast back.
// SaveSelectedGame, LoadTutorial and SetGameType save tournament 1, survival 2, tutorial 3, split 4
// and onlinematch 5. online (PauseCount) and materace (StashBuilder) are never saved by any caller.

/// <summary>
/// Kinds of game. The numbers are the ones stored in "currentgame".
/// </summary>
public enum GameType {
	tournament = 1,
	survival = 2,
	tutorial = 3,
	split = 4,
	onlinematch = 5,
	online = 6,
	materace = 7
}
