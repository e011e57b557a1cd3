/*
 * Checks two host-level behaviours. A ChangePanel button swaps panels, and an unknown command is
 * reported without ending the script. Coins saved through EncryptedPlayerPrefs show on a label,
 * but a plain PlayerPrefs write under the same key reads back as 0.
 */
using UnityEngine;
using Xunit;

public class HostTests
{
	[Fact]
	public void TapOnChangePanelOpensTheNextPanelAndClosesTheCurrent()
	{
		string output = Harness.Run(@"
object UI/PanelMain
object UI/PanelOptions
active UI/PanelOptions false
object UI/PanelMain/Button
add UI/PanelMain/Button ChangePanel
set Button ChangePanel nextPanel @PanelOptions
set Button ChangePanel currentPanel @UI/PanelMain
frames 1
send Button OnClick
no-such-command
");
		Assert.Contains("Deactivating PanelMain...", output);
		Assert.Contains("error: no-such-command", output);
		Assert.True(GameObject.Find("UI/PanelOptions") != null);
		Assert.Null(GameObject.Find("PanelMain"));
	}

	[Fact]
	public void CoinsEditedOutsideTheGameReadAsNone()
	{
		Harness.Run("");
		EncryptedPlayerPrefs.SetInt("coins", 40);
		Harness.More("object Label_Coins\nadd Label_Coins UILabel\nadd Label_Coins ShowPlayerCredits\n");
		Assert.Equal("40", GameObject.Find("Label_Coins").GetComponent<UILabel>().text);
		// A plain PlayerPrefs write here stands for a value changed outside the game.
		PlayerPrefs.SetInt("coins", 4000);
		GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
		Assert.Equal("0", GameObject.Find("Label_Coins").GetComponent<UILabel>().text);
	}
}
