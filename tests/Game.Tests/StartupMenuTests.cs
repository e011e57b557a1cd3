/*
 * Drives the game's start-up, menu, options, server-value, credits and debug-console scripts
 * through Harness scene scripts. Each test checks the results in EncryptedPlayerPrefs, in the
 * loaded level, in the run's log output, and in which objects GameObject.Find can still reach. A
 * test opens with Harness.Run and continues the same run with Harness.More, so call order is the
 * order events happen in the game. Scenes are mostly built with a root made inactive, wired with
 * set lines, then activated, so scripts start with their references in place. Static state a test
 * changes (platform, reachability, host map, the debug flag) is put back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>Start-up and consent, main menu and save data, options, server values, credits, debug console.</summary>
public class StartupMenuTests
{
	// ---------- start-up and consent ----------

	[Fact]
	public void ExpansionFilePresentLoadsSplash()
	{
		// ApkPermissionCheck gets the DownloadObb component through the @Obb:DownloadObb
		// reference; one frame and a one-second wait are enough for it to report the main
		// expansion file and load Splash.
		string output = Harness.Run(@"
object Obb
object Obb/Label
add Obb/Label UILabel
add Obb ApkPermissionCheck
add Obb DownloadObb
set Obb ApkPermissionCheck downloadObb @Obb:DownloadObb
frames 1
wait 1
");
		Assert.Contains("DownloadObb - report: Main = /main.obb", output);
		Assert.Contains("Loaded level Splash", output);
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// Prefabs stays inactive, so the tracker inside it only acts through EulaInit's
	/// mobileAppTracker reference. EULA is switched off while that reference is set and back on
	/// afterwards, so EulaInit starts already wired. Blocker's BoxCollider is the one the offers
	/// callbacks switch on and off.
	/// </summary>
	const string EulaScene = @"
load EULA
object Prefabs
active Prefabs false
object Prefabs/MobileAppTracker
add Prefabs/MobileAppTracker MATScript
add Prefabs/MobileAppTracker MATCenter
object Flurry
add Flurry FlurryCenter
add Flurry FlurryInit
object GooglePlay
add GooglePlay GooglePlayInvitationListener
add GooglePlay GooglePlayInit
object Blocker
add Blocker BoxCollider
object EULA
active EULA false
add EULA EulaInit
set EULA EulaInit mobileAppTracker @Prefabs/MobileAppTracker
active EULA true
frames 2
";

	/// <summary>
	/// The consent scene does not decide on its own; it registers callbacks and waits. The test
	/// plays the SDK by sending the chosen callback. The met case saves EULA as 1 and starts all
	/// three services. The not-met case saves 0 and starts none. Both cases continue to
	/// Loading_Inicial and keep the EULA object.
	/// </summary>
	[Theory]
	[InlineData("OnAgeVerificationCriteriaMet", 1)]
	[InlineData("OnAgeVerificationCriteriaNotMet", 0)]
	public void AgeCheckOnAndroidSavesConsentAndStartsAnalyticsOnlyWhenMet(string callback, int eula)
	{
		// The registration lists are static, so entries from an earlier test would break the Count
		// and Single checks below.
		Terms.registrations.Clear();
		Offers.registrations.Clear();
		string output = Harness.Run(EulaScene);
		Assert.Equal(new[] { "KEY_0001", "KEY_0002", "KEY_0003", "KEY_0004", "KEY_0005" }, EncryptedPlayerPrefs.keys);
		// All seven registrations target the EULA object: three with Terms and four with Offers.
		Assert.Equal(3, Terms.registrations.Count(r => r.gameObjectName == "EULA"));
		Assert.Equal(4, Offers.registrations.Count(r => r.gameObjectName == "EULA"));

		// The SDK plays its part by sending the registered message.
		Terms.Registration reg = Terms.registrations.Single(r => r.methodName == callback);
		// The registered object and method come back as a message with an empty argument. Two
		// frames let the handler save consent and load the next level.
		output = Harness.More("send " + reg.gameObjectName + " " + reg.methodName + " \"\"\nframes 2\n");
		// The -1 default tells a saved 0 apart from a key that was never written.
		Assert.Equal(eula, EncryptedPlayerPrefs.GetInt("EULA", -1));
		Assert.Equal(eula == 1, output.Contains("Flurry: session started"));
		Assert.Equal(eula == 1, output.Contains("MAT: MeasureSession"));
		Assert.Equal(eula == 1, output.Contains("GooglePlayInit - Google Play Games services started"));
		Assert.Equal("Loading_Inicial", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("EULA"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// OnOffersReleased enables the blocker's collider and OnOffersClosed disables it again. Both
	/// callbacks are sent directly, without the SDK registration step.
	/// </summary>
	[Fact]
	public void OffersUiTurnsTheBlockerOnAndOff()
	{
		Harness.Run(EulaScene + "send EULA OnOffersReleased \"\"\n");
		Collider blocker = GameObject.Find("Blocker").GetComponent<Collider>();
		Assert.True(blocker.enabled);
		Harness.More("send EULA OnOffersClosed \"\"\n");
		Assert.False(blocker.enabled);
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// Off Android, EulaInit goes straight to Loading_Inicial and registers nothing with Terms. The
	/// static platform is restored to Android in finally, even if the script throws.
	/// </summary>
	[Fact]
	public void OnWindowsTheConsentIsSkipped()
	{
		Terms.registrations.Clear();
		Harness.Run("");
		Application.platform = RuntimePlatform.WindowsPlayer;
		try { Harness.More("load EULA\nobject EULA\nadd EULA EulaInit\nframes 1\n"); }
		finally { Application.platform = RuntimePlatform.Android; }
		Assert.Equal("Loading_Inicial", Application.loadedLevelName);
		Assert.Empty(Terms.registrations);
		Assert.Empty(EngineLoop.Exceptions);
	}

	// ---------- main menu and save data ----------

	const string Loading = @"
load Loading_Inicial
object MenuPrefs
add MenuPrefs ResetProgress
add MenuPrefs MenuPrefs
frames 2
send MenuPrefs LoadLvl
frames 1
";

	/// <summary>
	/// With no saves present, Loading treats the start as a first run: it seeds the defaults and
	/// goes to Tutorial. On the second start, firstrun is already 1, so nothing is reseeded.
	/// Credits stay at 500, currentgame keeps the 1 that SaveSelectedGame wrote from the tournament
	/// button, and the level is MainMenu.
	/// </summary>
	[Fact]
	public void FirstRunSeedsDefaultsAndSendsNewPlayerToTutorialSecondRunKeepsSaves()
	{
		string output = Harness.Run(Loading);
		Assert.Contains("first run", output);
		Assert.Equal("Tutorial", Application.loadedLevelName);
		Assert.Equal(3, EncryptedPlayerPrefs.GetInt("currentgame"));
		Assert.Equal("sensei", EncryptedPlayerPrefs.GetString("character"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("mrtee"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("traininglocked"));
		Assert.Equal(500, EncryptedPlayerPrefs.GetInt("credits"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("firstrun"));

		// The player picks the cup mode; the next start keeps it and goes to the menu.
		Harness.More(@"
object MenuPrefs
add MenuPrefs ResetProgress
add MenuPrefs MenuPrefs
object Flurry
add Flurry FlurryCenter
object ButtonTournament
add ButtonTournament SaveSelectedGame
set ButtonTournament SaveSelectedGame menuPrefs @MenuPrefs
send ButtonTournament OnClick
");
		// The same Loading script again, now with the prefs from the first start still stored.
		output = Harness.More(Loading);
		Assert.DoesNotContain("first run", output);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("currentgame"));
		Assert.Equal(500, EncryptedPlayerPrefs.GetInt("credits"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// FirstLoad is given the two cup panels, and UnlockPaddles the new-paddle window. All three
	/// start inactive, so only saved state can bring them up.
	/// </summary>
	const string MainMenu = Harness.CoinNotificationPrefab + @"
object Scene
active Scene false
object Scene/MenuPrefs
add Scene/MenuPrefs ResetProgress
add Scene/MenuPrefs MenuPrefs
object Scene/UI/Anchor/PanelMain panelmain
object Scene/UI/Anchor/PanelCup
object Scene/UI/Anchor/PanelCupItems
object Scene/UI/NewPaddle
object Scene/NotificationManager
add Scene/NotificationManager CoinNotifications
object Scene/ProgressManager
add Scene/ProgressManager ProgressManager
add Scene/ProgressManager UnlockPaddles
add Scene/ProgressManager FirstLoad
set Scene/ProgressManager FirstLoad menuPrefs @Scene/MenuPrefs
set Scene/ProgressManager FirstLoad panelCup @PanelCup
set Scene/ProgressManager FirstLoad panelCupItem @PanelCupItems
set Scene/ProgressManager UnlockPaddles menuPrefs @Scene/MenuPrefs
set Scene/ProgressManager UnlockPaddles newPaddleWindow @NewPaddle
active PanelCup false
active PanelCupItems false
active NewPaddle false
active Scene true
frames 2
";

	/// <summary>
	/// The prefs are written after load MainMenu and before the scene script, so FirstLoad and
	/// UnlockPaddles read them on start. endcup 1 opens the cup panels in place of PanelMain and is
	/// reset to 0. unlockedPaddle spoon opens NewPaddle and records spoonShown 1. The three gift
	/// coins stored here produce no coin notification in this case.
	/// </summary>
	[Fact]
	public void AfterAFinishedCupTheMenuOpensOnTheCupAndTheNewPaddleWindow()
	{
		Harness.Run("load MainMenu");
		EncryptedPlayerPrefs.SetInt("endcup", 1);
		EncryptedPlayerPrefs.SetString("unlockedPaddle", "spoon");
		EncryptedPlayerPrefs.SetInt("giftcoins", 3);
		Harness.More(MainMenu + "wait 0.2\n");
		Assert.Null(GameObject.Find("PanelMain"));
		Assert.NotNull(GameObject.Find("PanelCup"));
		Assert.NotNull(GameObject.Find("PanelCupItems"));
		Assert.NotNull(GameObject.Find("NewPaddle"));
		Assert.Null(GameObject.Find("CoinNotification"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("endcup", -1));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("spoonShown"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// Three coins use the CoinAlert text key and one coin uses CoinAlertSingle; the label shows
	/// the count. By 2.5 seconds there is one CoinHD clone per coin, each playing one of three
	/// animations, and giftcoins has been cleared to 0. About 4.5 seconds later the notification is
	/// gone and PanelMain is active again.
	/// </summary>
	[Theory]
	[InlineData(3, "CoinAlert")]
	[InlineData(1, "CoinAlertSingle")]
	public void OtherwiseGiftCoinsAreShownOneByOneAndCleared(int coins, string key)
	{
		Harness.Run("load MainMenu");
		EncryptedPlayerPrefs.SetInt("giftcoins", coins);
		Harness.More(MainMenu);
		Assert.Equal(key, GameObject.Find("CoinNotification/Window/Label").GetComponent<UILocalize>().key);
		Assert.Equal(coins.ToString(), GameObject.Find("Label_Coins_Number").GetComponent<UILabel>().text);
		Harness.More("wait 2.5");
		// The clones share one name, so EngineLoop.Objects is filtered to count them all;
		// GameObject.Find would return only one.
		GameObject[] played = EngineLoop.Objects.Where(g => g.name == "CoinHD(Clone)").ToArray();
		Assert.Equal(coins, played.Length);
		Assert.All(played, g => Assert.Contains(g.GetComponent<Animation>().playing, new[] { "recto", "izquierda", "derecha" }));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("giftcoins", -1));
		Harness.More("wait 4.5");
		Assert.Null(GameObject.Find("CoinNotification"));
		Assert.NotNull(GameObject.Find("PanelMain"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// Without giftcoins stored, no CoinNotification is present even after three seconds.
	/// </summary>
	[Fact]
	public void NoGiftCoinsShowNoNotification()
	{
		Harness.Run("load MainMenu\n" + MainMenu + "wait 3");
		Assert.Null(GameObject.Find("CoinNotification"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// MenuButtonBack receives every panel and item pair, so it can choose where back leads from
	/// whichever pair is active. AndroidButtons sits outside Scene, so tests can point its
	/// BackButtonTarget at different objects later.
	/// </summary>
	const string MenuPanels = @"
load MainMenu
object Scene
active Scene false
object Scene/MenuPrefs
add Scene/MenuPrefs ResetProgress
add Scene/MenuPrefs MenuPrefs
object Scene/Flurry
add Scene/Flurry FlurryCenter
object AndroidButtons
add AndroidButtons AndroidButtonsManager
object Scene/UI/Anchor panelroot
object Scene/UI/Anchor/PanelMain panelmain
object Scene/UI/Anchor/PanelMain/ButtonPlay
object Scene/UI/Anchor/PanelMode
object Scene/UI/Anchor/PanelCup
object Scene/UI/Anchor/PanelStage
object Scene/UI/Anchor/PanelStoreFront
object Scene/UI/Items panelitem
object Scene/UI/Items/PanelModeItems
object Scene/UI/Items/PanelModeItems/ButtonTournament
object Scene/UI/Items/PanelCupItems
object Scene/UI/Items/PanelCupItemsResume
object Scene/UI/Items/PanelStageItems
object Scene/UI/ProgressBar
object Scene/UI/ArrowLeft
object Scene/UI/ArrowRight
object Scene/UI/TopRight/Button_Back buttonback
add ButtonPlay ChangePanel
set ButtonPlay ChangePanel nextPanel @PanelMode
set ButtonPlay ChangePanel nextPanelItems @PanelModeItems
set ButtonPlay ChangePanel currentPanel @PanelMain
add ButtonTournament SaveSelectedGame
set ButtonTournament SaveSelectedGame menuPrefs @Scene/MenuPrefs
add ButtonTournament ChangePanel
set ButtonTournament ChangePanel nextPanel @PanelCup
set ButtonTournament ChangePanel nextPanelItems @PanelCupItems
set ButtonTournament ChangePanel currentPanel @PanelMode
set ButtonTournament ChangePanel currentPanelItems @PanelModeItems
add Button_Back MenuButtonBack
set Button_Back MenuButtonBack panelMain @PanelMain
set Button_Back MenuButtonBack panelMode @PanelMode
set Button_Back MenuButtonBack panelModeItems @PanelModeItems
set Button_Back MenuButtonBack panelCup @PanelCup
set Button_Back MenuButtonBack panelCupItems @PanelCupItems
set Button_Back MenuButtonBack panelCupItemsResume @PanelCupItemsResume
set Button_Back MenuButtonBack panelStage @PanelStage
set Button_Back MenuButtonBack panelStageItems @PanelStageItems
set Button_Back MenuButtonBack panelStoreFront @PanelStoreFront
set Button_Back MenuButtonBack progressBar @ProgressBar
set Button_Back MenuButtonBack arrowLeft @ArrowLeft
set Button_Back MenuButtonBack arrowRight @ArrowRight
set Button_Back MenuButtonBack menuPrefs @Scene/MenuPrefs
active PanelMode false
active PanelCup false
active PanelStage false
active PanelStoreFront false
active PanelModeItems false
active PanelCupItems false
active PanelCupItemsResume false
active PanelStageItems false
active Scene true
frames 2
";

	/// <summary>
	/// GameObject.Find returns only active objects, so an inactive panel counts as hidden.
	/// </summary>
	static bool Shown(string path) { return GameObject.Find(path) != null; }

	/// <summary>
	/// The path is main -&gt; mode -&gt; cup by taps. Escape then goes from cup back to mode,
	/// because the tournament pick is remembered. The back button goes from mode to main and hides
	/// itself. The last Escape therefore reaches a hidden target and changes nothing.
	/// </summary>
	[Fact]
	public void PanelsOpenWithTapsAndCloseWithTheBackButtonAndTheAndroidBackKey()
	{
		Harness.Run(MenuPanels + @"
send ButtonPlay OnClick
send ButtonTournament OnClick
set AndroidButtons AndroidButtonsManager BackButtonTarget @Button_Back
");
		// The tournament button has already swapped mode for cup by this point.
		Assert.True(Shown("PanelCup") && Shown("PanelCupItems"));
		Assert.False(Shown("PanelMode") || Shown("PanelMain"));

		// Back key: cup -> mode (tournament was picked).
		Harness.More("key Escape down\nframes 1\nkey Escape up\nframes 1");
		Assert.True(Shown("PanelMode") && Shown("PanelModeItems"));
		Assert.False(Shown("PanelCup") || Shown("PanelCupItems"));

		// Back button: mode -> main; the back button hides itself, so the key then does nothing.
		Harness.More("send Button_Back OnClick\nkey Escape down\nframes 1");
		Assert.True(Shown("PanelMain"));
		Assert.False(Shown("PanelMode") || Shown("Button_Back"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// ProfileButton opens PanelPaddle from whatever panel is showing, and back returns to that
	/// panel: PanelMode in the first half. Pressing Button_Paddles in the store front makes the
	/// store front the return point instead. The same back button then reopens PanelStoreFront with
	/// its items.
	/// </summary>
	[Fact]
	public void PaddlePanelGoesBackToThePanelTheProfileButtonLeftElseToTheStoreFront()
	{
		const string Paddles = @"
object Scene/UI/Anchor/PanelPaddle
object Scene/UI/Items/PanelPaddleItems
object Scene/ProgressManager
add Scene/ProgressManager ProgressManager
object Scene/UI/Profile/Name
active Scene/UI/Profile false
add Scene/UI/Profile/Name UILabel
object Scene/UI/Profile/Coins
add Scene/UI/Profile/Coins UILabel
object Scene/UI/Profile/Paddle
add Scene/UI/Profile/Paddle UISprite
add Scene/UI/Profile PaddleStore
add Scene/UI/Profile ProfileButton
set Scene/UI/Profile ProfileButton playerName @Scene/UI/Profile/Name
set Scene/UI/Profile ProfileButton playerCoins @Scene/UI/Profile/Coins
set Scene/UI/Profile ProfileButton paddleSprite @Scene/UI/Profile/Paddle
set Scene/UI/Profile ProfileButton panelPaddle @PanelPaddle
set Scene/UI/Profile ProfileButton panelPaddleItems @PanelPaddleItems
object Scene/UI/Anchor/PanelStoreFront/Button_Paddles
add Button_Paddles PaddleStore
object Scene/UI/Items/PanelStoreFrontItems
active PanelStoreFrontItems false
set Button_Back MenuButtonBack panelStoreFrontItems @PanelStoreFrontItems
set Button_Back MenuButtonBack panelPaddle @PanelPaddle
set Button_Back MenuButtonBack panelPaddleItems @PanelPaddleItems
active PanelPaddle false
active PanelPaddleItems false
active Scene/UI/Profile true
";
		// ButtonPlay is pressed first, so PanelMode is the panel the profile button leaves.
		Harness.Run(MenuPanels + Paddles + "send ButtonPlay OnClick\nsend Scene/UI/Profile OnClick\n");
		Assert.True(Shown("PanelPaddle") && Shown("Button_Back"));
		Assert.False(Shown("PanelMode") || Shown("PanelModeItems"));
		Harness.More("send Button_Back OnClick\n");
		Assert.True(Shown("PanelMode") && Shown("PanelModeItems"));
		Assert.False(Shown("PanelPaddle") || Shown("PanelPaddleItems"));

		// Opened from the store front instead, the same back button returns to the store front.
		Harness.More("active PanelMode false\nactive PanelModeItems false\nactive PanelStoreFront true\nsend Button_Paddles OnClick\nactive PanelStoreFront false\nactive PanelPaddle true\nsend Button_Back OnClick\n");
		Assert.True(Shown("PanelStoreFront") && Shown("PanelStoreFrontItems"));
		Assert.False(Shown("PanelPaddle") || Shown("PanelMode"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// currentgame 2 is stored before the Escape press, and with it, back from the stage panels
	/// leads to PanelMode.
	/// </summary>
	[Fact]
	public void BackFromSurvivalStagesGoesToModeAndKeysAreIgnoredWhileLoading()
	{
		Harness.Run(MenuPanels + @"
set AndroidButtons AndroidButtonsManager BackButtonTarget @Button_Back
active PanelMain false
active PanelStage true
active PanelStageItems true
");
		EncryptedPlayerPrefs.SetInt("currentgame", 2);
		Harness.More("key Escape down\nframes 1\nkey Escape up\nframes 1");
		Assert.True(Shown("PanelMode") && !Shown("PanelStage") && !Shown("PanelStageItems"));

		// A level named "Loading..." ignores the key.
		Harness.More("load Loading_Intermedio\nobject Target\nadd Target ChangePanel\nobject Next\nactive Next false\nset Target ChangePanel nextPanel @Next");
		// On the Loading_Intermedio level, the back key is routed to a ChangePanel target, but
		// Next must stay inactive.
		Harness.More("set AndroidButtons AndroidButtonsManager BackButtonTarget @Target\nkey Escape down\nframes 1");
		Assert.False(Shown("Next"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// Escape on the main menu opens the ExitGame window and hands the back target to its ButtonNo.
	/// </summary>
	[Fact]
	public void TheBackKeyOnTheMainMenuOpensTheExitWindow()
	{
		Harness.Run(@"
load MainMenu
object AndroidButtons
add AndroidButtons AndroidButtonsManager
object UI/Menu
add UI/Menu MenuController
object UI/ExitGame
add UI/ExitGame InGameWindowControl
object UI/ExitGame/Window/ButtonNo
set UI/ExitGame InGameWindowControl _windowBackButton @ButtonNo
active UI/ExitGame/Window false
frames 2
key Escape down
frames 1
");
		Assert.True(Shown("ExitGame/Window/ButtonNo"));
		Assert.Equal("ButtonNo", GameObject.Find("AndroidButtons").GetComponent<AndroidButtonsManager>().BackButtonTarget.name);
		Assert.Empty(EngineLoop.Exceptions);
	}

	// ---------- options ----------

	const string Options = @"
load MainMenu
object Scene
active Scene false
object Scene/MenuPrefs
add Scene/MenuPrefs ResetProgress
add Scene/MenuPrefs MenuPrefs
object Scene/UI/Anchor/PanelMain
object Scene/UI/Anchor/PanelMain/ButtonOptions
add ButtonOptions ChangePanel
object Scene/UI/Anchor/PanelOptions
object Scene/UI/Anchor/PanelOptions/ButtonBack
add PanelOptions/ButtonBack ChangePanel
add PanelOptions SaveOptions
add PanelOptions SaveControls
set PanelOptions SaveOptions menuPrefs @Scene/MenuPrefs
set PanelOptions SaveControls menuPrefs @Scene/MenuPrefs
object Scene/UI/Anchor/PanelOptions/Sound
add Sound AudioSource
object Scene/UI/Anchor/PanelOptions/VolumeSlider
add VolumeSlider UISlider
add VolumeSlider SliderPrefs
set VolumeSlider SliderPrefs menuPrefs @Scene/MenuPrefs
object Scene/UI/Anchor/PanelOptions/SensiSlider
add SensiSlider UISlider
add SensiSlider SliderPrefs
set SensiSlider SliderPrefs menuPrefs @Scene/MenuPrefs
add Sound SetVolume
set Sound SetVolume volumeSlider @VolumeSlider
set Sound SetVolume sensiSlider @SensiSlider
set Sound SetVolume menuPrefs @Scene/MenuPrefs
object Scene/UI/Anchor/PanelOptions/AutoPowerSlider
add AutoPowerSlider UISlider
add AutoPowerSlider ControlAutoPowerPrefs
set AutoPowerSlider ControlAutoPowerPrefs menuPrefs @Scene/MenuPrefs
object Scene/UI/Anchor/PanelOptions/FlipSlider
add FlipSlider UISlider
add FlipSlider ControlFlipPowerPrefs
set FlipSlider ControlFlipPowerPrefs menuPrefs @Scene/MenuPrefs
add PanelOptions SetControls
set PanelOptions SetControls autoPowerSlider @AutoPowerSlider
set PanelOptions SetControls flipPowerSlider @FlipSlider
set PanelOptions SetControls menuPrefs @Scene/MenuPrefs
set ButtonOptions ChangePanel nextPanel @PanelOptions
set ButtonOptions ChangePanel currentPanel @PanelMain
set PanelOptions/ButtonBack ChangePanel nextPanel @PanelMain
set PanelOptions/ButtonBack ChangePanel currentPanel @PanelOptions
active PanelOptions false
active Scene true
frames 2
send ButtonOptions OnClick
frames 2
";

	/// <summary>
	/// Returns the UISlider's value on the named object, not a stored pref.
	/// </summary>
	static float Slider(string path) { return GameObject.Find(path).GetComponent<UISlider>().sliderValue; }

	/// <summary>
	/// The defaults read as 0.7 volume and 0.5 sensitivity. Leaving through ButtonBack saves the
	/// four sliders. Volume is stored as the slider value, 0.3. Sensitivity slider 1 is stored as
	/// 2.5. Auto power 0.7 is stored as 1 and flip 0.2 as 0, so these two are saved as on or off.
	/// The next Options build reads the values back: sensitivity 2.5 shows as slider 1, and the
	/// AudioSource volume follows the volume slider.
	/// </summary>
	[Fact]
	public void SliderChangesAreSavedOnLeavingAndReadBackOnTheNextStart()
	{
		Harness.Run(Options);
		Assert.Equal(0.7f, Slider("VolumeSlider"), 3);
		Assert.Equal(0.5f, Slider("SensiSlider"), 3);
		Harness.More(@"
set VolumeSlider UISlider sliderValue 0.3
set SensiSlider UISlider sliderValue 1
set AutoPowerSlider UISlider sliderValue 0.7
set FlipSlider UISlider sliderValue 0.2
frames 2
send PanelOptions/ButtonBack OnClick
");
		Assert.Equal(0.3f, EncryptedPlayerPrefs.GetFloat("volume"), 3);
		Assert.Equal(2.5f, EncryptedPlayerPrefs.GetFloat("sensi"), 3);
		Assert.Equal(1f, EncryptedPlayerPrefs.GetFloat("autopower"));
		// The -1 default shows that 0 was actually written for the flip setting.
		Assert.Equal(0f, EncryptedPlayerPrefs.GetFloat("powerbuttonflip", -1f));

		Harness.More(Options);
		Assert.Equal(0.3f, Slider("VolumeSlider"), 3);
		Assert.Equal(0.3f, GameObject.Find("Sound").GetComponent<AudioSource>().volume, 3);
		Assert.Equal(1f, Slider("SensiSlider"), 3);
		Assert.Equal(1f, Slider("AutoPowerSlider"));
		Assert.Equal(0f, Slider("FlipSlider"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// The turbo slider has a BoxCollider so it can be locked, plus a label and a hint to dim or
	/// show. Cancel is the DeactivateTurbo window's back button and points back at the slider.
	/// PanelOptions is activated last, after two frames, so the slider sets itself up on opening.
	/// </summary>
	const string Turbo = @"
load MainMenu
object Scene
active Scene false
object AndroidButtons
add AndroidButtons AndroidButtonsManager
object Scene/UI/PanelOptions
object Scene/UI/PanelOptions/TurboLabel
add TurboLabel UILabel
object Scene/UI/PanelOptions/TurboHint
add TurboHint UIButton
object Scene/UI/PanelOptions/TurboSlider
object Scene/UI/PanelOptions/TurboSlider/Background
add TurboSlider/Background UISprite
object Scene/UI/PanelOptions/TurboSlider/Foreground
add TurboSlider/Foreground UIFilledSprite
add TurboSlider UISlider
add TurboSlider BoxCollider
add TurboSlider ActivateTurboSlider
set TurboSlider ActivateTurboSlider label @TurboLabel
set TurboSlider ActivateTurboSlider hint @TurboHint
object Scene/UI/DeactivateTurbo
add DeactivateTurbo InGameWindowControl
object Scene/UI/DeactivateTurbo/Cancel
add Cancel DeactivateTurboMode
set Cancel DeactivateTurboMode turboSlider @TurboSlider
set DeactivateTurbo InGameWindowControl _windowBackButton @Cancel
active Cancel false
active PanelOptions false
active Scene true
frames 2
active PanelOptions true
";

	/// <summary>
	/// Without hackedlocked stored, the slider's collider is off, the label is at 0.23 alpha, the
	/// fill is invisible, the hint shows, and Turbo is saved as 0.
	/// </summary>
	[Fact]
	public void TurboSliderIsLockedUntilTheHackedPaddleIsUnlocked()
	{
		Harness.Run(Turbo);
		Assert.False(GameObject.Find("TurboSlider").GetComponent<BoxCollider>().enabled);
		Assert.Equal(0.23f, GameObject.Find("TurboLabel").GetComponent<UILabel>().alpha, 3);
		Assert.Equal(0f, GameObject.Find("TurboSlider/Foreground").GetComponent<UIFilledSprite>().alpha);
		Assert.True(Shown("TurboHint"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("Turbo"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// hackedlocked 1 unlocks the slider. Moving it to 1 hides the hint and saves Turbo 1.
	/// </summary>
	[Fact]
	public void TurboIsSavedAndTurningItOffAsksFirstWhereCancelTurnsItBackOn()
	{
		Harness.Run("load MainMenu");
		EncryptedPlayerPrefs.SetInt("hackedlocked", 1);
		Harness.More(Turbo + "set TurboSlider UISlider sliderValue 1");
		Assert.False(Shown("TurboHint"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("Turbo"));

		// The next time the options open the slider shows it on; turning it off opens the window.
		Harness.More(Turbo);
		Assert.Equal(1f, Slider("TurboSlider"));
		// Moving the slider to 0 saves Turbo 0 at once, opens the confirmation window and makes
		// Cancel the back target.
		Harness.More("set TurboSlider UISlider sliderValue 0");
		Assert.True(Shown("DeactivateTurbo/Cancel"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("Turbo"));
		Assert.Equal("Cancel", GameObject.Find("AndroidButtons").GetComponent<AndroidButtonsManager>().BackButtonTarget.name);

		// Cancel puts the slider back to 1 and saves Turbo 1 again.
		Harness.More("send Cancel OnClick");
		Assert.Equal(1f, Slider("TurboSlider"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("Turbo"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// A saved Language wins. With nothing saved, the language comes out as English here.
	/// </summary>
	[Theory]
	[InlineData(null, "English")]
	[InlineData("Spanish", "Spanish")]
	public void TheLanguageAtStartIsTheSavedOneElseTheDevicesInEnglish(string saved, string language)
	{
		Harness.Run("");
		// Language is written between Run and More so SetLanguage reads it when it starts.
		if (saved != null) EncryptedPlayerPrefs.SetString("Language", saved);
		Harness.More("object Language\nadd Language SetLanguage\nframes 1");
		Assert.Equal(language, Localization.instance.currentLanguage);
		Assert.Empty(EngineLoop.Exceptions);
	}

	// ---------- server values ----------

	/// <summary>Serves the given paths on loopback while the script runs, mapped as the game's server.</summary>
	static string RunWithServer(Dictionary<string, string> files, string script)
	{
		// A fresh HttpListener is never started, so the loop below runs at least once.
		var listener = new HttpListener();
		int port = 0;
		// Up to 20 random ports are tried until one listener starts.
		for (int tries = 0; tries < 20 && !listener.IsListening; tries++)
		{
			port = new System.Random().Next(20000, 60000);
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			// A port already in use makes Start throw; the exception is swallowed so the next try
			// can pick another port.
			try { listener.Start(); } catch (HttpListenerException) { }
		}
		// One background thread answers requests one at a time until the listener stops.
		var serving = new Thread(() =>
		{
			try
			{
				while (listener.IsListening)
				{
					// GetContext blocks until a request comes in. When the listener is stopped it
					// throws, which the catch below turns into the thread's exit.
					HttpListenerContext context = listener.GetContext();
					// Only the URL path is matched, so each dictionary key must be a path such as
					// /facebookServ/values/getcoins.php. Any other path gets a 404 with no body.
					if (files.TryGetValue(context.Request.Url.AbsolutePath, out string body))
					{
						byte[] data = System.Text.Encoding.UTF8.GetBytes(body);
						context.Response.OutputStream.Write(data, 0, data.Length);
					}
					else context.Response.StatusCode = 404;
					// Closing the response sends it; without this the game's request would never
					// finish.
					context.Response.Close();
				}
			}
			catch (Exception) { }
		});
		serving.Start();
		// The game's host name is mapped onto this port, so the game's requests reach the local
		// listener.
		WWW.hostMap["www.game-studio.example"] = "127.0.0.1:" + port;
		try { return Harness.Run(script); }
		finally
		{
			// The mapping is removed first so a later test cannot reach a port that is being
			// closed.
			WWW.hostMap.Remove("www.game-studio.example");
			listener.Stop();
			// Join returns once GetContext has thrown on the stopped listener.
			serving.Join();
		}
	}

	/// <summary>
	/// ServerStats gets three frames to fetch and store both server values.
	/// </summary>
	const string Stats = "object Stats\nadd Stats ServerStats\nframes 3\n";

	/// <summary>
	/// A served 40 is stored as tutorialcoins and logged; a served 1.25 is stored as diffModifier.
	/// </summary>
	[Fact]
	public void ServedTutorialCoinsAndAiModifierAreStored()
	{
		string output = RunWithServer(new Dictionary<string, string>
		{
			{ "/facebookServ/values/getcoins.php", "40" },
			{ "/facebookServ/values/getmodifier.php", "1.25" },
		}, Stats);
		Assert.Contains("Monedas por server: 40", output);
		Assert.Equal(40, EncryptedPlayerPrefs.GetInt("tutorialcoins"));
		Assert.Equal(1.25f, EncryptedPlayerPrefs.GetFloat("diffModifier"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// Null leaves a path unserved, so the request gets a 404. "lots" and "fast" are served but are
	/// not numbers. Both cases store the offline values: 25 tutorial coins and a modifier of 1.
	/// </summary>
	[Theory]
	[InlineData(null, null)]
	[InlineData("lots", "fast")]
	public void NothingOrNonNumbersServedGiveTheOfflineValues(string coins, string modifier)
	{
		var files = new Dictionary<string, string>();
		if (coins != null) files["/facebookServ/values/getcoins.php"] = coins;
		if (modifier != null) files["/facebookServ/values/getmodifier.php"] = modifier;
		string output = RunWithServer(files, Stats);
		// The log line tells the two cases apart: a failed request, or a response that is not a
		// number.
		Assert.Contains(coins == null ? "Monedas - Error" : "Monedas - Respuesta invalida", output);
		Assert.Equal(25, EncryptedPlayerPrefs.GetInt("tutorialcoins"));
		Assert.Equal(1f, EncryptedPlayerPrefs.GetFloat("diffModifier", -1f));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void WithoutANetworkTheOfflineValuesAreUsedAtOnce()
	{
		// With no network reported, the same offline values are stored without any request. The
		// static reachability is restored in finally.
		Application.internetReachability = NetworkReachability.NotReachable;
		try { Harness.Run(Stats); }
		finally { Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
		Assert.Equal(25, EncryptedPlayerPrefs.GetInt("tutorialcoins"));
		Assert.Equal(1f, EncryptedPlayerPrefs.GetFloat("diffModifier", -1f));
		Assert.Empty(EngineLoop.Exceptions);
	}

	// ---------- credits ----------

	static string Credits()
	{
		// GameCredits swaps PanelMain for PanelCredits. The Kill button and CreditsScreenManager
		// share the panel references.
		var s = new System.Text.StringBuilder(@"
load MainMenu
object UI/PanelMain/ButtonCredits
object UI/PanelCredits
active UI/PanelCredits false
object UI/PanelCredits/Kill
add UI/PanelCredits CreditsScreenManager
add Kill ButtonCreditsKill
set Kill ButtonCreditsKill Manager @UI/PanelCredits
add ButtonCredits GameCredits
set ButtonCredits GameCredits panelMain @UI/PanelMain
set ButtonCredits GameCredits panelCredits @UI/PanelCredits
set UI/PanelCredits CreditsScreenManager panelCredits @UI/PanelCredits
set UI/PanelCredits CreditsScreenManager panelMain @UI/PanelMain
");
		// Six slides, panel01 to panel06.
		for (int i = 1; i <= 6; i++)
		{
			// Each slide's entry tween tells the manager it is in; the last one ends the credits.
			string panel = "panel0" + i;
			s.Append("object UI/PanelCredits/" + panel + "\nadd " + panel + " iTweenEvent\nset " + panel + " iTweenEvent tweenName \"Entra\"\n");
			// Each slide tweens to the local origin over one second. Slides one to five then call
			// NextPanel on PanelCredits, and slide six calls EndCredits. Each passes its own name.
			s.Append("set " + panel + " iTweenEvent values position=(0,0,0) islocal=true time=1 oncomplete=\"" + (i < 6 ? "NextPanel" : "EndCredits")
				+ "\" oncompletetarget=@UI/PanelCredits oncompleteparams=\"" + panel + "\"\n");
			s.Append("set UI/PanelCredits CreditsScreenManager " + panel + " @" + panel + "\n");
		}
		// One frame lets the scripts start before the credits button is pressed.
		return s.Append("frames 1\nsend ButtonCredits OnClick\n").ToString();
	}

	/// <summary>
	/// panel01 starts at x 1094 and is the only slide shown. Each wait of 1.1 seconds lets one
	/// one-second tween finish: the previous slide sits at zero and the next slide appears. After
	/// slide six's tween, EndCredits keeps the credits up for at least 1.5 seconds; 2 seconds later
	/// they are gone and PanelMain is back.
	/// </summary>
	[Fact]
	public void CreditsShowTheirSlidesInTurnAndEnd()
	{
		Harness.Run(Credits());
		Assert.False(Shown("UI/PanelMain"));
		Assert.True(Shown("panel01") && !Shown("panel02"));
		Assert.Equal(1094f, GameObject.Find("panel01").transform.localPosition.x);
		for (int i = 2; i <= 6; i++)
		{
			Harness.More("wait 1.1");
			Assert.Equal(Vector3.zero, GameObject.Find("panel0" + (i - 1)).transform.localPosition);
			Assert.True(Shown("panel0" + i));
			if (i < 6) Assert.False(Shown("panel0" + (i + 1)));
		}
		Harness.More("wait 1.5");
		Assert.True(Shown("UI/PanelCredits"));
		Harness.More("wait 2");
		Assert.False(Shown("UI/PanelCredits"));
		Assert.True(Shown("UI/PanelMain"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void TheKillButtonEndsTheCreditsAtOnceAndTheyRestartFromTheFirstSlide()
	{
		// At 2.5 seconds the credits are part-way through the slides when Kill is pressed. They
		// close at once, and pressing the credits button again starts over at panel01.
		Harness.Run(Credits() + "wait 2.5\nsend Kill OnClick\n");
		Assert.False(Shown("UI/PanelCredits"));
		Assert.True(Shown("UI/PanelMain"));
		Harness.More("send ButtonCredits OnClick");
		Assert.True(Shown("panel01") && !Shown("panel02") && !Shown("panel03"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	// ---------- debug console ----------

	const string Console = @"
load MainMenu
object Scene
active Scene false
object Scene/MenuPrefs
add Scene/MenuPrefs ResetProgress
add Scene/MenuPrefs MenuPrefs
object Scene/FacebookGO
add Scene/FacebookGO FacebookLeaderboard
add Scene/FacebookGO WeeklyChallenge
object Scene/UI/DebugConsole
object Scene/UI/DebugConsole/Button
add Scene/UI/DebugConsole/Button DebugConsoleButton
object Scene/UI/DebugConsole/InputDebug
add InputDebug UIInput
set InputDebug UIInput eventReceiver @Scene/MenuPrefs
set InputDebug UIInput functionName ""ConsoleOnSubmit""
set DebugConsole/Button DebugConsoleButton debugInput @InputDebug
active InputDebug false
active Scene true
frames 2
send DebugConsole/Button OnClick
";

	/// <summary>
	/// Commands match on exact text, and each one writes the named key. For example, "Lvl 12"
	/// stores playerXPlvl 12, "1942" stores 1000 coins, "Power gadgets" stores BombLvl 3 and "Reset
	/// profile" puts credits back to 500.
	/// </summary>
	[Theory]
	[InlineData("Unlock cups", "pandarean", 1)]
	[InlineData("Unlock paddles", "hackedlocked", 1)]
	[InlineData("Unlock stages", "castlelocked", 1)]
	[InlineData("Unlock gadgets", "EnergyLvl", 1)]
	[InlineData("Power gadgets", "BombLvl", 3)]
	[InlineData("Reset profile", "credits", 500)]
	[InlineData("Reset all", "spartan", 0)]
	[InlineData("Lvl 12", "playerXPlvl", 12)]
	[InlineData("1942", "coins", 1000)]
	[InlineData("Unlock rooms", "unlockonlinerooms", 1)]
	[InlineData("Screenshots", "UI_Off", 1)]
	[InlineData("Fps on", "showFps", 1)]
	[InlineData("Fb score", "leaderboardPosition", 5)]
	[InlineData("Fbnormalweek", "fbscoreWeek", 2)]
	[InlineData("Fbnoprize", "fbscoreWeek", 3)]
	[InlineData("Fbclean", "weeksCounter", 0)]
	public void EachConsoleCommandChangesWhatItNames(string command, string key, int value)
	{
		// The Console scene already pressed the debug button, which shows the InputDebug field.
		Harness.Run(Console);
		Assert.True(Shown("InputDebug"));
		// The text is set on the input. ConsoleOnSubmit is then sent to MenuPrefs, the
		// eventReceiver the input is wired to.
		Harness.More("set InputDebug UIInput text \"" + command + "\"\nsend Scene/MenuPrefs ConsoleOnSubmit");
		Assert.Equal(value, EncryptedPlayerPrefs.GetInt(key, -1));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// All four unlocks run first, so each reset has a stored 1 to turn back to 0.
	/// </summary>
	[Theory]
	[InlineData("Reset cups", "pandarean")]
	[InlineData("Reset paddles", "hackedlocked")]
	[InlineData("Reset stages", "castlelocked")]
	[InlineData("Lock rooms", "unlockonlinerooms")]
	public void ResetCommandsLockAgainWhatTheUnlockCommandsOpened(string command, string key)
	{
		Harness.Run(Console + "set InputDebug UIInput text \"Unlock cups\"\nsend Scene/MenuPrefs ConsoleOnSubmit\n"
			+ "set InputDebug UIInput text \"Unlock paddles\"\nsend Scene/MenuPrefs ConsoleOnSubmit\n"
			+ "set InputDebug UIInput text \"Unlock stages\"\nsend Scene/MenuPrefs ConsoleOnSubmit\n"
			+ "set InputDebug UIInput text \"Unlock rooms\"\nsend Scene/MenuPrefs ConsoleOnSubmit\n");
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt(key));
		Harness.More("set InputDebug UIInput text \"" + command + "\"\nsend Scene/MenuPrefs ConsoleOnSubmit");
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt(key, -1));
		// mrtee keeps its 1 through every reset command.
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("mrtee"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void LanguageAndFacebookCommandsActAtOnce()
	{
		// The player is logged in before the run so the Fblogout command has something to undo.
		Facebook.Unity.FB.LogInWithReadPermissions();
		Harness.Run(Console + "set InputDebug UIInput text \"Spanish\"\nsend Scene/MenuPrefs ConsoleOnSubmit\n"
			+ "set InputDebug UIInput text \"Fblogout\"\nsend Scene/MenuPrefs ConsoleOnSubmit\n");
		// "Spanish" switches the current language and also saves it under Language.
		Assert.Equal("Spanish", Localization.instance.currentLanguage);
		Assert.Equal("Spanish", EncryptedPlayerPrefs.GetString("Language"));
		Assert.False(Facebook.Unity.FB.IsLoggedIn);
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// "First run" stores firstrun 0 and pandarean 0, and sets wheels to 2. Because firstrun is 0,
	/// the next Loading start goes to Tutorial again.
	/// </summary>
	[Fact]
	public void FirstRunCommandMakesTheNextStartAFirstRun()
	{
		Harness.Run(Loading);
		Harness.More(Console + "set InputDebug UIInput text \"First run\"\nsend Scene/MenuPrefs ConsoleOnSubmit\nframes 1");
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("firstrun", -1));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("pandarean", -1));
		Assert.Equal(2, EncryptedPlayerPrefs.GetInt("wheels"));
		Harness.More(Loading);
		Assert.Equal("Tutorial", Application.loadedLevelName);
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// Lowercase "unlock cups" does not match "Unlock cups", so no stored pref changes.
	/// </summary>
	[Fact]
	public void AnUnknownCommandChangesNothing()
	{
		Harness.Run(Console);
		var before = PlayerPrefs.All().ToList();
		Harness.More("set InputDebug UIInput text \"unlock cups\"\nsend Scene/MenuPrefs ConsoleOnSubmit");
		Assert.Equal(before, PlayerPrefs.All().ToList());
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// With debugModeOff set, a MainMenu load hides DebugConsole and ConfidentialLabel but keeps
	/// SkipManager. On Dojo_Survival the opposite holds. Either way,
	/// debugmostrar.messageMustBeHidden becomes true.
	/// </summary>
	[Theory]
	[InlineData("MainMenu", true)]
	[InlineData("Dojo_Survival", false)]
	public void DebugModeHidesTheDebugObjectsOnALevelLoad(string level, bool menu)
	{
		// messageMustBeHidden is static, so finally resets it to false for later tests.
		try
		{
			Harness.Run("load " + level + @"
object Debug
add Debug DebugMode
set Debug DebugMode debugModeOff true
object UI/DebugConsole
object UI/ConfidentialLabel
object UI/SkipManager
send Debug OnLevelWasLoaded
frames 1
");
			Assert.Equal(!menu, Shown("DebugConsole"));
			Assert.Equal(!menu, Shown("ConfidentialLabel"));
			Assert.Equal(menu, Shown("SkipManager"));
			Assert.True(debugmostrar.messageMustBeHidden);
			Assert.Empty(EngineLoop.Exceptions);
		}
		finally { debugmostrar.messageMustBeHidden = false; }
	}

	/// <summary>
	/// Without debugModeOff, DebugConsole stays active and messageMustBeHidden stays false.
	/// </summary>
	[Fact]
	public void WithDebugModeOnNothingIsHidden()
	{
		Harness.Run("load MainMenu\nobject Debug\nadd Debug DebugMode\nobject UI/DebugConsole\nsend Debug OnLevelWasLoaded\nframes 1");
		Assert.True(Shown("DebugConsole"));
		Assert.False(debugmostrar.messageMustBeHidden);
		Assert.Empty(EngineLoop.Exceptions);
	}
}
