// Written from its caller: AI lists the powers each opponent has, likes, fears and resists.

public enum TournamentPowers {
	bomb,
	superSmash,
	extensions,
	multiball,
	superSpin,
	refill
}
