// Written from its caller: BallChild passes it to BallMovWithWaypoint.deactivateSuperSpinShot(int),
// where 1 and 2 clear one player's flag and any other value, such as the 0 the other callers
// pass, clears both.

public static class SupeSpinAtr {
	public const int none = 0;
}
