// Written from its caller: BallChild compares it with TutorialUI.ActualEvent, which is 0 from Awake
// until panel 04 sets 1; the first ball in play then opens panel 03.

public static class TutorialDialogs {
	public const int missile = 0;
}
