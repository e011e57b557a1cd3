// Written from its caller: BallMovWithWaypoint.currentShotType, the kind of the last shot.

public enum ShotTypes {
	normal,
	teleporting,
	deflection,
	lob,
	spin,
	stealth
}
