// Written from its callers: PlayerState casts these to int for skill levels, stash levels and the
// "activeGmadness" flag.

public class GameVars {

	public enum SKILLLVL {
		SKILL_LVL3 = 3
	}

	/// <summary>
	/// Stash levels, compared with the int "StashSkillLvl".
	/// </summary>
	public enum STASH {
		LVL0 = 0,
		LVL1 = 1,
		LVL2 = 2,
		LVL3 = 3
	}

	public enum GAME {
		TRUE = 1
	}
}
