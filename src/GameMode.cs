// Written from its caller: PlayerState compares it with the int pref "currentgame", where a
// tournament is saved as 1.

public enum GameMode {
	tournament = 1
}
