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
}
