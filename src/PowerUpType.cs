// Written from its callers: AI passes these to BallMovWithWaypoint.changeTrailColor(int option,
// int paddlePower), where option 1 is the plain trail and option 2 the turbo trail with power 1;
// Start makes the same calls as (2, 1) and (1, 2).

public static class PowerUpType {
	public const int None = 1;
	public const int Turbo = 2;
}
