// Written from its callers: GameState.setPaddleAbility maps paddle ids to these, in this order.
// NetBall sends the value as int, so none stays 0 and the order must not change.

public enum PaddleAbility {
	none = 0,
	coinChance,
	gadgetChance,
	energyBoost,
	teleport,
	deflection,
	stealth,
	itemMarkerChance,
	biggerMultiplierChance,
	moreMulplierTime
}
