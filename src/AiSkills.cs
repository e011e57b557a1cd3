// Written from its caller: AI lists each opponent's favourite shots, weaknesses and strengths.

public enum AiSkills {
	power,
	spin,
	skillShot,
	special,
	gadget,
	lob
}
