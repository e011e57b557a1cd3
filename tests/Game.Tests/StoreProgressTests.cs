/*
 * Drives the game's store, skill, unlock and profile code end to end through the test harness.
 * Each test builds a scene as a text script of object, component, field, activation and message
 * commands. It runs the script with Harness.Run or continues the same save and scene with
 * Harness.More, then reads results back through EncryptedPlayerPrefs, GameObject.Find and the
 * captured log output. The shared scene builders are concatenated, so each test declares only the
 * objects it needs, and prefs written between Run and More stand for earlier play. Every test ends
 * by requiring EngineLoop.Exceptions to be empty, so any exception thrown by game code during a
 * script fails it.
 */
using System.Linq;
using Billing;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>Store with coins, coin packs, XP and skill levels, unlock progress, profile.</summary>
public class StoreProgressTests
{
	// ---------- scenes ----------

	/// <summary>The main menu's store: coin label, blocker, no-credits window, the free 5 coins button.</summary>
	const string Store = @"
load MainMenu
object Menu
active Menu false
object Menu/MenuPrefs
add Menu/MenuPrefs MenuPrefs
object Menu/Flurry
add Menu/Flurry FlurryCenter
object Menu/FacebookGO
add Menu/FacebookGO FacebookInit
object Menu/Blocker
add Menu/Blocker BoxCollider
add Menu/Blocker MenuBlocker
object Menu/Label_Coins
add Menu/Label_Coins UILabel
add Menu/Label_Coins ShowPlayerCredits
object Menu/TopRight_Anchor/Button_Profile
add Menu/TopRight_Anchor/Button_Profile ProfileButton
object Menu/TopRight_Anchor/Button_Profile/Name
add Menu/TopRight_Anchor/Button_Profile/Name UILabel
object Menu/TopRight_Anchor/Button_Profile/Coins
add Menu/TopRight_Anchor/Button_Profile/Coins UILabel
object Menu/TopRight_Anchor/Button_Profile/Paddle
add Menu/TopRight_Anchor/Button_Profile/Paddle UISprite
set Menu/TopRight_Anchor/Button_Profile ProfileButton playerName @Menu/TopRight_Anchor/Button_Profile/Name
set Menu/TopRight_Anchor/Button_Profile ProfileButton playerCoins @Menu/TopRight_Anchor/Button_Profile/Coins
set Menu/TopRight_Anchor/Button_Profile ProfileButton paddleSprite @Menu/TopRight_Anchor/Button_Profile/Paddle
object Menu/PanelStoreSpecialItems
object Menu/NoCredits_Details
add Menu/NoCredits_Details InGameWindowControl
object Menu/NoCredits_Details/Window
active Menu/NoCredits_Details/Window false
";

	/// <summary>A paddle's store button and its confirmation window (named after the paddle) with the buy button.</summary>
	static string Paddle(string button, string confirmation)
	{
		// b is the full path of the paddle's select button. The word after the path on the object
		// line is its tag (equip), in the same place Panel passes its panelTag.
		string b = "Menu/Button_" + button + "/Button_Select_Tween/Button_Select";
		// Names containing spaces are quoted in the script. SaveSelectedPaddle gets its store
		// button and MenuPrefs by reference (@path). Item appends the confirmation window, so the
		// buy button is always Button_Buy_Paddle under Menu/{confirmation}, for example
		// Menu/spoon/Button_Buy_Paddle.
		return $@"
object {b} equip
object ""{b}/Sprite (Black)""
add ""{b}/Sprite (Black)"" UISprite
object {b}/Label
add {b}/Label UILabel
add {b}/Label UILocalize
object {b}/coin
object {b}/coinLabel
add {b}/coinLabel UILabel
add {b} SaveSelectedPaddle
set {b} SaveSelectedPaddle button @Menu/Button_{button}
set {b} SaveSelectedPaddle menuPrefs @Menu/MenuPrefs
" + Item(confirmation, "Button_Buy_Paddle");
	}

	/// <summary>A store item's details window (root active, children hidden) holding its buy button and labels.</summary>
	static string Item(string details, string buy, params string[] labels)
	{
		// The buy button's confirmation field points back at its own window, and the button starts
		// inactive. Whether it is visible afterwards is therefore decided by the store code alone.
		string s = $@"
object Menu/{details}
add Menu/{details} InGameWindowControl
object Menu/{details}/{buy}
add Menu/{details}/{buy} ButtonBuy
set Menu/{details}/{buy} ButtonBuy confirmation @Menu/{details}
active Menu/{details}/{buy} false
";
		// Each extra label gets a UILabel plus a UILocalize and starts inactive. With no labels
		// the window holds only its buy button. The mission and skill tests read these labels'
		// localize keys and text.
		foreach (string l in labels)
			s += $"object Menu/{details}/{l}\nadd Menu/{details}/{l} UILabel\nadd Menu/{details}/{l} UILocalize\nactive Menu/{details}/{l} false\n";
		return s;
	}

	/// <summary>A store front button that opens a details window.</summary>
	static string Front(string name) { return $"object Menu/PanelStoreSpecialItems/{name}\nadd Menu/PanelStoreSpecialItems/{name} ButtonStoreDetails\n"; }

	/// <summary>Runs a script on a fresh save holding these coins (earned in earlier play).</summary>
	static string WithCoins(int coins, string script)
	{
		// An empty Run gives the fresh save. The coins are then written straight into it before
		// More runs the real script, so the store sees them from its first frame.
		Harness.Run("");
		EncryptedPlayerPrefs.SetInt("coins", coins);
		// The script's captured output is returned so that callers can search it for log lines
		// such as purchase messages.
		return Harness.More(script);
	}

	/// <summary>The SkillLevel scene: the skill buttons (skill name + level), the sensei descriptions, points left, confirm.</summary>
	static string SkillScreen()
	{
		// Each of the five skills gets three level buttons named {skill}{level}, such as Bomb1 to
		// Bomb3, and tests click those names directly.
		string[] skills = { "Bomb", "Multiball", "Extensions", "Energy", "Stash" };
		// UISKILL stays inactive while its whole tree is built and wired, and is switched on only
		// at the very end of the returned script.
		string s = "object UISKILL\nactive UISKILL false\nadd UISKILL BackToMenu\nobject UISKILL/Points_Left_Number\nadd UISKILL/Points_Left_Number UILabel\n"
			+ "object UISKILL/SenseiWindow/Select\nobject UISKILL/SenseiWindow/Stash/Blocked\n";
		foreach (string k in skills)
			for (int l = 1; l <= 3; l++)
			{
				// A level 1 button has only a Color child with an Activate scale tween. Levels 2
				// and 3 also get an arrow and a UISlider fill bar, so the screen holds 15
				// ButtonLevelUp buttons, 10 of them with fill bars.
				string b = $"UISKILL/Skills/{k}/{k}{l}";
				s += $"object UISKILL/SenseiWindow/{k}/Lvl{l}\nobject {b}/Color\nadd {b}/Color iTweenEvent\n"
					+ $"set {b}/Color iTweenEvent tweenName \"Activate\"\nset {b}/Color iTweenEvent type ScaleTo\nset {b}/Color iTweenEvent values scale=(1,1,1) time=0.2\n"
					+ (l > 1 ? $"object {b}/Flecha_01\nobject {b}/FillBar\nadd {b}/FillBar UISlider\n" : "")
					+ $"add {b} ButtonLevelUp\nset {b} ButtonLevelUp buttonColor @{b}/Color\n";
			}
		// The confirm button links to each skill's parent object through a field named after that
		// skill. The link order differs from the build order, which is harmless because each field
		// is set by name.
		s += "object UISKILL/Button_COMFIRMSKILL\nadd UISKILL/Button_COMFIRMSKILL ButtonConfirmation\n";
		foreach (string k in new[] { "Bomb", "Extensions", "Energy", "Multiball", "Stash" })
			s += $"set UISKILL/Button_COMFIRMSKILL ButtonConfirmation {k} @UISKILL/Skills/{k}\n";
		// Two frames pass after activation before callers append their clicks.
		return s + "active UISKILL true\nframes 2\n";
	}

	/// <summary>End of a won cup match: the win panel with the XP bar, the lose panel hidden.</summary>
	const string MatchEnd = @"
load Dojo-FinalBeta
object Match
active Match false
object ""UI Root (2D)""
active ""UI Root (2D)"" false
object Match/Flurry
add Match/Flurry FlurryCenter
object Match/FacebookGO
add Match/FacebookGO FacebookInit
object ""UI Root (2D)/Camera/Anchor/PanelLose""
active ""UI Root (2D)/Camera/Anchor/PanelLose"" false
object ""UI Root (2D)/Camera/Anchor/PanelWin/XPTween/XPBar""
add XPBar UISlider
object ""UI Root (2D)/Camera/Anchor/PanelWin/Label progress""
add ""Label progress"" UILabel
object ""UI Root (2D)/Camera/Anchor/PanelWin/B+_Label""
add B+_Label UILabel
set B+_Label UILabel text ""A+""
object ""UI Root (2D)/Camera/Anchor/PanelWin/SkillUp""
add SkillUp iTweenEvent
add SkillUp iTweenEvent
set SkillUp iTweenEvent[0] tweenName ""SkillUp""
set SkillUp iTweenEvent[0] values position=(0,1,0) time=0.3
set SkillUp iTweenEvent[1] tweenName ""SkillUpOut""
set SkillUp iTweenEvent[1] values position=(0,0,0) time=0.3
object ""UI Root (2D)/Camera/Anchor/PanelWin/Button_PlayNextMatch/ButBack""
add Button_PlayNextMatch ButtonLoadLevel
add XPTween xpBar
set XPTween xpBar buttonNext @Button_PlayNextMatch
active Match true
active ""UI Root (2D)"" true
frames 2
send Button_PlayNextMatch OnClick
wait 5
";

	/// <summary>
	/// Reads an integer from the encrypted save, or 0 when the key is absent, so an unwritten key
	/// and a stored 0 look the same to the assertions.
	/// </summary>
	static int Pref(string key) { return EncryptedPlayerPrefs.GetInt(key, 0); }
	/// <summary>
	/// GameObject.Find returns only active objects, so this serves as a visibility check: it is
	/// false both for an inactive object and for one that does not exist.
	/// </summary>
	static bool Active(string path) { return GameObject.Find(path) != null; }
	/// <summary>
	/// Throws if the object is not found or has no UILabel, which fails the test instead of
	/// returning a value.
	/// </summary>
	static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

	// ---------- store with coins ----------

	[Fact]
	public void BoughtPaddleTakesItsPriceIsSavedAndEquipped()
	{
		// Spoon is selected and bought with 15 coins while the Slayer button sits unclicked in the
		// same scene. Coins go from 15 to 5, so the price taken is 10. The saved paddle number
		// must be 4 and the profile sprite spoon.
		string output = WithCoins(15, Store + Paddle("Spoon", "spoon") + Paddle("Slayer", "slayer") + @"
active Menu true
frames 1
send Menu/Button_Spoon/Button_Select_Tween/Button_Select OnClick
frames 1
send Menu/spoon/Button_Buy_Paddle OnClick
frames 2
");
		// The purchase message is checked in the log, and ownership and coins in the save. The
		// coin label must read 5, and the paddle's coin icon and its buy button must both end up
		// hidden.
		Assert.Contains("Compraste Un paddle", output);
		Assert.Equal(5, Pref("coins"));
		Assert.Equal(1, Pref("spoonbought"));
		Assert.Equal(4, Pref("paddle"));
		Assert.Equal("5", Text("Label_Coins"));
		Assert.Equal("spoon", GameObject.Find("Button_Profile/Paddle").GetComponent<UISprite>().spriteName);
		Assert.False(Active("Button_Spoon/Button_Select_Tween/Button_Select/coin"));
		Assert.False(Active("spoon/Button_Buy_Paddle"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// Trace: the 5 coins do not cover Slayer, so no ownership flag or paddle number is saved. The
	/// first extra ball takes all 5 (extraballs 1, coins 0). The second attempt finds 0 coins, and
	/// the no-credits window must be active at the end.
	/// </summary>
	[Fact]
	public void TooFewCoinsOpenTheNoCreditsWindowAndTakeNothing()
	{
		WithCoins(5, Store + Paddle("Slayer", "slayer") + Item("1Extra_Details", "Button_Buy_1Extra") + Front("Button_1ExtraBall") + @"
active Menu true
frames 1
send Menu/Button_Slayer/Button_Select_Tween/Button_Select OnClick
frames 1
send Menu/slayer/Button_Buy_Paddle OnClick
frames 2
send Button_1ExtraBall OnClick
frames 1
send Button_Buy_1Extra OnClick
frames 2
send Button_1ExtraBall OnClick
frames 1
send Button_Buy_1Extra OnClick
frames 2
");
		Assert.True(Active("NoCredits_Details/Window"));
		Assert.Equal(0, Pref("slayerbought"));
		Assert.Equal(0, Pref("paddle"));
		Assert.Equal(1, Pref("extraballs"));
		Assert.Equal(0, Pref("coins"));
		// The unbought Slayer keeps its coin icon showing.
		Assert.True(Active("Button_Slayer/Button_Select_Tween/Button_Select/coin"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// Ten coins buy Master and the balance ends at exactly 0, so a price equal to the whole
	/// balance must be accepted. The saved paddle number becomes 9.
	/// </summary>
	[Fact]
	public void BoughtMasterPaddleUnlocksAndEquipsTheMasterButton()
	{
		WithCoins(10, Store + Paddle("Slayer", "slayer") + Paddle("Master", "master") + @"
active Menu true
frames 1
send Menu/Button_Master/Button_Select_Tween/Button_Select OnClick
frames 1
send Menu/master/Button_Buy_Paddle OnClick
frames 2
");
		Assert.Equal(9, Pref("paddle"));
		Assert.Equal(0, Pref("coins"));
		Assert.False(Active("Button_Master/Button_Select_Tween/Button_Select/coin"));
		// Buying Master hides only its own coin icon; the still unowned Slayer keeps its icon.
		Assert.True(Active("Button_Slayer/Button_Select_Tween/Button_Select/coin"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void StoreItemsTakeTheirPriceAndGiveTheirItem()
	{
		// Four items are bought in order from 160 coins: 5 wheels, mission 1, a skill point and a
		// skill reset (Redo).
		string output = WithCoins(160, Store
			+ Front("Button_5Wheel") + Item("5Wheel_Details", "Button_Buy_5Wheel")
			+ Front("Button_Mission1") + Item("Mission1_Details", "Button_Buy_Mission1", "Label", "Mission_name", "Mission_dummy", "Mission_description")
			+ Front("Button_Skill") + Item("Skill_Details", "Button_Buy_Skill", "Label")
			+ Front("Button_Redo") + Item("Redo_Details", "Button_Buy_Redo") + @"
active Menu true
frames 1
send Button_5Wheel OnClick
frames 1
send Button_Buy_5Wheel OnClick
frames 2
send Button_Mission1 OnClick
frames 1
send Button_Buy_Mission1 OnClick
frames 2
send Button_Skill OnClick
frames 1
send Button_Buy_Skill OnClick
frames 2
send Button_Redo OnClick
frames 1
send Button_Buy_Redo OnClick
frames 2
");
		// Trace: 160 - 50 (wheels) - 30 (mission 1) - 50 (skill point) - 20 (reset) = 10 coins
		// left.
		Assert.Equal(160 - 50 - 30 - 50 - 20, Pref("coins"));
		// The expected count assumes 2 wheels before the pack, though this test writes none
		// itself; the pack then adds 5.
		Assert.Equal(2 + 5, Pref("wheels"));
		Assert.Equal(1, Pref("mission1complete"));
		Assert.Equal(1, Pref("mission1buy"));
		// The bought skill point gives 1. The reset returns the points spent on levels, and none
		// were spent here, so SPleft stays 1.
		Assert.Equal(1, Pref("SPleft"));
		// Splitting the log on the load message gives one more piece than there are matches, so
		// the SkillLevel scene must load exactly twice across the four purchases.
		Assert.Equal(2, output.Split("Loaded level SkillLevel").Length - 1);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void GadgetPacksAddTheirGadgetsToTheStashAndTooFewCoinsBuyNone()
	{
		// From 1600 coins the energy pack and the 12 mix pack are bought, then the bomb pack is
		// tried with what is left.
		WithCoins(1600, Store
			+ Front("Button_5Energy") + Item("5Energy_Details", "Button_Buy_5Energy")
			+ Front("Button_12Mix") + Item("12Mix_Details", "Button_Buy_12Mix")
			+ Front("Button_5Bomb") + Item("5Bomb_Details", "Button_Buy_5Bomb") + @"
active Menu true
frames 1
send Button_5Energy OnClick
frames 1
send Button_Buy_5Energy OnClick
frames 2
send Button_12Mix OnClick
frames 1
send Button_Buy_12Mix OnClick
frames 2
send Button_5Bomb OnClick
frames 1
send Button_Buy_5Bomb OnClick
frames 2
");
		// Trace: 1600 - 500 (5 energy) - 1000 (12 mix) = 100 coins left. That is below the bomb
		// pack's price, so the pack adds nothing and the no-credits window opens.
		Assert.Equal(1600 - 500 - 1000, Pref("coins"));
		// The mix pack spreads 12 gadgets as 3 of each of four kinds. Refill also holds the 5 from
		// the energy pack, giving 8.
		Assert.Equal(new[] { 5 + 3, 3, 3, 3 }, new[] { Pref("Refill"), Pref("Multi"), Pref("Exten"), Pref("Bomb") });
		Assert.True(Active("NoCredits_Details/Window"));
		Assert.Equal("100", Text("Label_Coins"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void SkillResetGivesBackEveryPointSpent()
	{
		// The save holds spent levels Energy 2, Bomb 1 and Extensions 3 with 4 points still free,
		// plus exactly the reset's 20 coins.
		Harness.Run("");
		EncryptedPlayerPrefs.SetInt("EnergyLvl", 2);
		EncryptedPlayerPrefs.SetInt("BombLvl", 1);
		EncryptedPlayerPrefs.SetInt("ExtensionsLvl", 3);
		EncryptedPlayerPrefs.SetInt("SPleft", 4);
		EncryptedPlayerPrefs.SetInt("coins", 20);
		Harness.More(Store + Front("Button_Redo") + Item("Redo_Details", "Button_Buy_Redo") + @"
active Menu true
frames 1
send Button_Redo OnClick
frames 1
send Button_Buy_Redo OnClick
frames 2
");
		// Trace: 4 free + 2 + 1 + 3 spent = 10 points, with every reset level at 0 and the 20
		// coins used up.
		Assert.Equal(10, Pref("SPleft"));
		Assert.Equal(0, Pref("EnergyLvl") + Pref("BombLvl") + Pref("ExtensionsLvl"));
		Assert.Equal(0, Pref("coins"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void BoughtMissionAndMaxedSkillsHideTheirBuyButton()
	{
		// Mission 1 is already bought with the mission id hits. Four skill levels are set to 3,
		// and StashLvl is left unset.
		Harness.Run("");
		EncryptedPlayerPrefs.SetString("currmission1", "hits");
		EncryptedPlayerPrefs.SetInt("mission1buy", 1);
		foreach (string k in new[] { "EnergyLvl", "BombLvl", "MultiballLvl", "ExtensionsLvl" }) EncryptedPlayerPrefs.SetInt(k, 3);
		// Both details windows are opened in the same frame, with no frames between the two
		// clicks.
		Harness.More(Store
			+ Front("Button_Mission1") + Item("Mission1_Details", "Button_Buy_Mission1", "Label", "Mission_name", "Mission_dummy", "Mission_description")
			+ Front("Button_Skill") + Item("Skill_Details", "Button_Buy_Skill", "Label") + @"
active Menu true
frames 1
send Button_Mission1 OnClick
send Button_Skill OnClick
");
		// The owned mission hides its buy button and switches its label to the
		// ConfirmActiveMission key.
		Assert.False(Active("Mission1_Details/Button_Buy_Mission1"));
		Assert.Equal("ConfirmActiveMission", GameObject.Find("Mission1_Details/Label").GetComponent<UILocalize>().key);
		Assert.Equal("mission_hits", GameObject.Find("Mission1_Details/Mission_name").GetComponent<UILocalize>().key);
		// The name key mission_hits and the description text (belt_hits) both carry the stored
		// mission id hits.
		Assert.Equal("(belt_hits)", Text("Mission1_Details/Mission_description"));
		// Skills at level 3 hide the skill buy button and show the ConfirmMaxedSkill key.
		Assert.False(Active("Skill_Details/Button_Buy_Skill"));
		Assert.Equal("ConfirmMaxedSkill", GameObject.Find("Skill_Details/Label").GetComponent<UILocalize>().key);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void InMatchStoreOpensOnceAndLeavingItRebuildsTheStash()
	{
		// The in-match save holds 3 bombs at Bomb level 1, 1 multiball at Multiball level 2 and 35
		// coins. Refill and Energy are left unset.
		Harness.Run("");
		EncryptedPlayerPrefs.SetInt("currentgame", 5);
		EncryptedPlayerPrefs.SetInt("BombLvl", 1);
		EncryptedPlayerPrefs.SetInt("Bomb", 3);
		EncryptedPlayerPrefs.SetInt("MultiballLvl", 2);
		EncryptedPlayerPrefs.SetInt("Multi", 1);
		EncryptedPlayerPrefs.SetInt("coins", 35);
		const string buttons = "UI Root (2D)/Camera/Anchor/Panel/Buttons";
		const string stash = buttons + "/Stash/Parent";
		// The match scene is built with Match and the UI root inactive, then switched on together
		// at the end.
		string scene = "object Match\nactive Match false\nobject \"UI Root (2D)\"\nactive \"UI Root (2D)\" false\n"
			+ "object Match/Flurry\nadd Match/Flurry FlurryCenter\nobject Match/GameState\nadd Match/GameState Estados\nobject Match/KeyboardManager\nadd Match/KeyboardManager KeyboardManager\n"
			+ $"object \"{buttons}/TopRight_Anchor/Button_Store\"\nadd \"{buttons}/TopRight_Anchor\" AudioSource\nadd Button_Store StoreButtonOnline\n"
			+ $"object \"{buttons}/Button_StashStore\"\nadd \"{buttons}\" AudioSource\nadd Button_StashStore StoreButtonOnline\n"
			+ $"object \"{stash}/StashBack1/StashBack1\"\nadd \"{stash}/StashBack1/StashBack1\" UISprite\nobject \"{stash}/StashLabel\"\n";
		// StashBack1 carries its sprite on a nested child of the same name, while StashBack2 to
		// StashBack4 carry theirs directly.
		for (int i = 2; i <= 4; i++) scene += $"object \"{stash}/StashBack{i}\"\nadd \"{stash}/StashBack{i}\" UISprite\n";
		// Every gadget button starts inactive, so StashBuilder alone decides which of them are
		// shown.
		foreach (string b in new[] { "Bomb", "Cola", "Ext", "Multi" })
			scene += $"object \"{stash}/Button_{b}/LabelLeft_{b}\"\nadd \"{stash}/Button_{b}/LabelLeft_{b}\" UILabel\nactive \"{stash}/Button_{b}\" false\n";
		// StashBuilder gets one field per gadget button; the Cola button is wired as refillButton.
		scene += $"add \"{stash}\" StashBuilder\nset \"{stash}\" StashBuilder bombButton @Button_Bomb\nset \"{stash}\" StashBuilder refillButton @Button_Cola\n"
			+ $"set \"{stash}\" StashBuilder extButton @Button_Ext\nset \"{stash}\" StashBuilder multiButton @Button_Multi\n"
			+ "active Match true\nactive \"UI Root (2D)\" true\nframes 1\n";
		// The store as the NewStore prefab holds it: blocker, store front, back button, a mission to buy.
		const string store = "Store Button_Store";
		// This script is only appended after exactly one store is confirmed open. It adds a
		// purchasable Mission2 item and a back button set to in-game mode, pointing at the store
		// front.
		string inStore = $@"
object ""{store}/Blocker""
add ""{store}/Blocker"" BoxCollider
add ""{store}/Blocker"" MenuBlocker
object ""{store}/Anchor"" panelroot
object ""{store}/Anchor/PanelStoreFront""
object ""{store}/Label_Coins""
add ""{store}/Label_Coins"" UILabel
add ""{store}/Label_Coins"" ShowPlayerCredits
object ""{store}/NoCredits_Details""
object ""{store}/Button_Mission2""
add ""{store}/Button_Mission2"" ButtonStoreDetails
object ""{store}/Mission2_Details""
add ""{store}/Mission2_Details"" InGameWindowControl
object ""{store}/Mission2_Details/Mission_name""
add ""{store}/Mission2_Details/Mission_name"" UILabel
add ""{store}/Mission2_Details/Mission_name"" UILocalize
object ""{store}/Mission2_Details/Mission_dummy""
add ""{store}/Mission2_Details/Mission_dummy"" UILabel
add ""{store}/Mission2_Details/Mission_dummy"" UILocalize
object ""{store}/Mission2_Details/Mission_description""
add ""{store}/Mission2_Details/Mission_description"" UILabel
object ""{store}/Mission2_Details/Button_Buy_Mission2""
add ""{store}/Mission2_Details/Button_Buy_Mission2"" ButtonBuy
set Button_Buy_Mission2 ButtonBuy confirmation @Mission2_Details
object ""{store}/Button_Back""
add ""{store}/Button_Back"" MenuButtonBack
set ""{store}/Button_Back"" MenuButtonBack inGame true
set ""{store}/Button_Back"" MenuButtonBack panelStoreFront @PanelStoreFront
frames 1
";
		// Both store buttons are clicked in the same frame. Exactly one TiendaDinamica-tagged
		// object must exist afterwards, so the second click must not open a second store.
		Harness.More(scene + "send Button_StashStore OnClick\nsend Button_Store OnClick\nframes 1\n");
		Assert.Single(GameObject.FindGameObjectsWithTag("TiendaDinamica"));
		Harness.More(inStore + @"
send Button_Mission2 OnClick
frames 1
send Button_Buy_Mission2 OnClick
frames 2
send Button_Back OnClick
frames 1
");
		// Trace: 35 coins - 30 for mission 2 = 5.
		Assert.Equal(1, Pref("mission2complete"));
		Assert.Equal(5, Pref("coins"));
		// Going back in game must remove the tagged store and clear storeMenuOpen on the top-right
		// button. The stash is then rebuilt from the save: 3 bombs and 1 multiball in the labels,
		// the level 2 sprite on StashBack2, and the refill button hidden.
		Assert.Empty(GameObject.FindGameObjectsWithTag("TiendaDinamica"));
		Assert.False(GameObject.Find(buttons + "/TopRight_Anchor/Button_Store").GetComponent<StoreButtonOnline>().storeMenuOpen);
		Assert.Equal("x3", Text("Button_Bomb/LabelLeft_Bomb"));
		Assert.Equal("x1", Text("Button_Multi/LabelLeft_Multi"));
		Assert.Equal("StashButtonLvl2", GameObject.Find("Stash/Parent/StashBack2").GetComponent<UISprite>().spriteName);
		Assert.False(Active("Button_Cola"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	// ---------- coin packs for money ----------

	[Fact]
	public void CoinPacksAreAnsweredUnpaidAndAddNoCoins()
	{
		// Four coin packs are requested without any purchase marked paid. A peer RPC then tries to
		// answer the 500 pack as paid.
		string output = Harness.Run(Store + "object Menu/PurchaseManager\nadd Menu/PurchaseManager PurchaseManager\n"
			+ Front("Button_10") + Front("Button_30") + Front("Button_60") + Front("Button_500") + @"
active Menu true
frames 1
send Button_10 OnClick
send Button_30 OnClick
send Button_60 OnClick
send Button_500 OnClick
rpc PurchaseManager OnPurchaseAnswered ""coins_500"" true
");
		// a peer's RPC reaches only [RPC] methods: not the store's answer
		Assert.Contains("error: rpc PurchaseManager", output);
		// Each Button_{n} maps to the pack id coins_{n}, and every one of the four must be logged
		// as unpaid with nothing added.
		foreach (string pack in new[] { "coins_10", "coins_30", "coins_60", "coins_500" })
			Assert.Contains("Purchase of " + pack + " was not paid; no coins added", output);
		Assert.Equal(0, Pref("coins"));
		Assert.Equal("0", Text("Label_Coins"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void PaidPackAddsItsCoins()
	{
		Harness.Run("");
		// Only the next coins_60 purchase is marked paid. The button is clicked twice, but coins
		// end at 60, so the second click must not be paid as well.
		BillingStore.MarkNextPurchasePaid("coins_60");
		Harness.More(Store + "object Menu/PurchaseManager\nadd Menu/PurchaseManager PurchaseManager\n" + Front("Button_60") + @"
active Menu true
frames 1
send Button_60 OnClick
send Button_60 OnClick
");
		Assert.Equal(60, Pref("coins"));
		Assert.Equal("60", Text("Label_Coins"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	// ---------- XP and skill levels ----------

	[Fact]
	public void MatchXpLevelsUpGivesASkillPointAndLoadsTheSkillScreen()
	{
		// MatchEnd presets the grade label to A+ and clicks Next. From a fresh save, the resulting
		// XP, level, skill point and progress text are checked as fixed values.
		string output = Harness.Run(MatchEnd);
		Assert.Contains("Level Up! Skill Points available: 1", output);
		Assert.Contains("Loaded level SkillLevel", output);
		Assert.Equal(1043, Pref("playerXP"));
		Assert.Equal(2, Pref("playerXPlvl"));
		Assert.Equal(1, Pref("SPleft"));
		Assert.Equal("14%", Text("Label progress"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void AnUnspentSkillPointKeepsItsLevelSoTheNextMatchGivesNoSecond()
	{
		// Running MatchEnd again on the same save must neither raise the level past 2 nor add a
		// second point while the first is still unspent.
		Harness.Run(MatchEnd);
		Harness.More(MatchEnd);
		Assert.Equal(2, Pref("playerXPlvl"));
		Assert.Equal(1, Pref("SPleft"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void SkillPointSpentAfterAMatchRaisesTheSkill()
	{
		Harness.Run("");
		// One free point exists before the match. The skill screen is then built on top of the
		// match scene.
		EncryptedPlayerPrefs.SetInt("SPleft", 1);
		// Energy1 and then Bomb1 are clicked before confirming, so only the last choice, Bomb,
		// must be raised.
		Harness.More(MatchEnd + SkillScreen() + @"
send Energy1 OnClick
send Bomb1 OnClick
send Button_COMFIRMSKILL OnClick
frames 2
");
		Assert.Equal(1, Pref("BombLvl"));
		Assert.Equal(0, Pref("EnergyLvl"));
		// SPleft is expected to still read 1 after the confirmation, with Bomb at level 1 and
		// Energy at 0.
		Assert.Equal(1, Pref("SPleft"));
		// Confirming must clear the xpBar's waitForSkill flag, and Bomb2 becomes the next visible
		// level button.
		Assert.False(GameObject.Find("XPTween").GetComponent<xpBar>().waitForSkill);
		Assert.True(Active("UISKILL/Skills/Bomb/Bomb2"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void LastSkillPointBoughtInTheMenuRaisesTheSkillAndRestoresTheMenu()
	{
		// Trace: 50 coins buy one point, 50 - 50 = 0. On the skill screen Stash1 and then Energy1
		// are clicked, so Energy is raised and the only point is spent.
		WithCoins(50, Store + Front("Button_Skill") + Item("Skill_Details", "Button_Buy_Skill", "Label") + @"
object Menu/TopLeft_Anchor/Button_Back_Cup
object Menu/CenterAnchor/Banner
active Menu true
frames 1
send Button_Skill OnClick
frames 1
send Button_Buy_Skill OnClick
frames 2
" + SkillScreen() + @"
send Stash1 OnClick
send Energy1 OnClick
send Button_COMFIRMSKILL OnClick
frames 2
");
		Assert.Equal(1, Pref("EnergyLvl"));
		Assert.Equal(0, Pref("StashLvl"));
		Assert.Equal(0, Pref("SPleft"));
		// With no points left, the skill screen closes, and the menu's back button and store panel
		// must be active again.
		Assert.False(Active("UISKILL"));
		Assert.True(Active("Button_Back_Cup"));
		Assert.True(Active("PanelStoreSpecialItems"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void WithoutSkillPointsNoSkillIsRaised()
	{
		// On a fresh save there are no points, so the Energy1 click and the confirmation change
		// nothing. The screen stays open with a points label of 0.
		Harness.Run(Store + "active Menu true\nframes 1\n" + SkillScreen() + @"
send Energy1 OnClick
send Button_COMFIRMSKILL OnClick
frames 2
");
		Assert.Equal(0, Pref("EnergyLvl"));
		Assert.Equal("0", Text("Points_Left_Number"));
		Assert.True(Active("UISKILL"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	// ---------- unlock progress ----------

	/// <summary>The menu's progress manager with its unlockers, and the unlock progress bar (hidden).</summary>
	const string Unlocks = @"
load MainMenu
object Menu
active Menu false
object Menu/MenuPrefs
add Menu/MenuPrefs MenuPrefs
object Menu/GooglePlay
add Menu/GooglePlay GooglePlayAchievments
object Menu/ProgressManager
add Menu/ProgressManager UnlockCups
add Menu/ProgressManager UnlockPaddles
add Menu/ProgressManager UnlockStages
add Menu/ProgressManager UnlockGadgets
set Menu/ProgressManager UnlockCups menuPrefs @Menu/MenuPrefs
set Menu/ProgressManager UnlockPaddles menuPrefs @Menu/MenuPrefs
set Menu/ProgressManager UnlockStages menuPrefs @Menu/MenuPrefs
set Menu/ProgressManager UnlockGadgets menuPrefs @Menu/MenuPrefs
object Menu/UnlockBar/Slider
add Menu/UnlockBar/Slider UISlider
object Menu/UnlockBar/Label
add Menu/UnlockBar/Label UILabel
add Menu/UnlockBar MenuUnlockBar
active Menu/UnlockBar false
";

	/// <summary>An items panel (hidden) with UnlockedProgress and its buttons, each with an active and a locked look.</summary>
	static string Panel(string panel, string panelTag, string buttonTag, string component, params string[] buttons)
	{
		// The panel is tagged panelTag, starts inactive and gets UnlockedProgress pointed at the
		// shared unlock bar. Tests switch it on only after the menu has run two frames.
		string p = "Menu/" + panel;
		string s = $"object {p} {panelTag}\nactive {p} false\nadd {p} UnlockedProgress\nset {p} UnlockedProgress progressBar @Menu/UnlockBar\n";
		// Each button gets Active and Locked children and a component linked to both, so the
		// unlock code must pick which look is shown.
		foreach (string b in buttons)
			s += $"object {p}/{b} {buttonTag}\nobject {p}/{b}/Active\nobject {p}/{b}/Locked\nadd {p}/{b} {component}\n"
				+ $"set {p}/{b} {component} activeButton @{p}/{b}/Active\nset {p}/{b} {component} lockedButton @{p}/{b}/Locked\n"
				+ (component == "ButtonIsLocked" ? $"set {p}/{b} ButtonIsLocked isLocked 0\n" : $"set {p}/{b} ButtonResumeOption isLocked true\n");
		return s;
	}

	[Fact]
	public void StagePanelShowsUnlockedStagesAndTheirShare()
	{
		Harness.Run("");
		// The lablocked key is set, and five stage buttons are built.
		EncryptedPlayerPrefs.SetInt("lablocked", 1);
		Harness.More(Unlocks + Panel("PanelStageItems", "Untagged", "unlockstage", "ButtonIsLocked", "Stage_Alley", "Stage_Castle", "Stage_Lab", "Stage_Gym", "Stage_Garden") + @"
active Menu true
frames 2
active Menu/PanelStageItems true
");
		// 60% of five buttons is three counted as unlocked: Lab, set above, is one of them and
		// Castle is not. The slider holds the same share as 0.6.
		Assert.Equal("Unlock progress: 60%", Text("UnlockBar/Label"));
		Assert.Equal(0.6f, GameObject.Find("UnlockBar/Slider").GetComponent<UISlider>().sliderValue, 3);
		Assert.True(Active("Stage_Lab/Active"));
		Assert.False(Active("Stage_Lab/Locked"));
		Assert.True(Active("Stage_Castle/Locked"));
		Assert.False(Active("Stage_Castle/Active"));
		// Below full progress the worldtraveler flag stays 0.
		Assert.Equal(0, Pref("worldtraveler"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void AllStagesUnlockedReachFullProgressAndTheAchievement()
	{
		Harness.Run("");
		// With only Alley, Castle and Garden on the panel, setting castlelocked brings the bar to
		// 100% and sets worldtraveler to 1.
		EncryptedPlayerPrefs.SetInt("castlelocked", 1);
		Harness.More(Unlocks + Panel("PanelStageItems", "Untagged", "unlockstage", "ButtonIsLocked", "Stage_Alley", "Stage_Castle", "Stage_Garden") + @"
active Menu true
frames 2
active Menu/PanelStageItems true
");
		Assert.Equal("Unlock progress: 100%", Text("UnlockBar/Label"));
		Assert.Equal(1, Pref("worldtraveler"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Theory]
	[InlineData("PanelStorePaddleItems", "paddlestore", "Unlock progress: 66%")]
	[InlineData("PanelPaddleItems", "Untagged", "Unlock progress: 33%")]
	public void PaddlePanelsShowUnlockedPaddlesTheSplitPanelOnlyBoughtOnes(string panel, string tag, string progress)
	{
		// The same save and buttons are used for both panels; only the panel name and tag differ.
		Harness.Run("");
		EncryptedPlayerPrefs.SetInt("katanarelocked", 1);
		Harness.More(Unlocks + Panel(panel, tag, "unlockpaddle", "ButtonIsLocked", "Paddle_Training", "Paddle_Katanare", "Paddle_Spoon") + $@"
active Menu true
frames 2
active Menu/{panel} true
");
		// 66% and 33% are two of three and one of three. Because 2/3 shows as 66, the percentage
		// is truncated, not rounded.
		Assert.Equal(progress, Text("UnlockBar/Label"));
		Assert.True(Active("Paddle_Training/Active"));
		// Katanare shows its Active look only on the paddlestore-tagged panel; the plain paddle
		// panel keeps it locked.
		Assert.Equal(tag == "paddlestore", Active("Paddle_Katanare/Active"));
		Assert.True(Active("Paddle_Spoon/Locked"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void CupPanelShowsUnlockedCupsAndTheSuspendedCupToResume()
	{
		Harness.Run("");
		// The Pandarean cup is unlocked, and a suspended state points at Pandarean match 3.
		EncryptedPlayerPrefs.SetInt("pandarean", 1);
		EncryptedPlayerPrefs.SetInt("suspendedstate", 1);
		EncryptedPlayerPrefs.SetString("suspendedcup", "Pandarean");
		EncryptedPlayerPrefs.SetInt("suspendedmatch", 3);
		EncryptedPlayerPrefs.SetString("currentcup", "pandarean");
		Harness.More(Unlocks + Panel("PanelCupItems", "Untagged", "unlockcup", "ButtonResumeOption", "Button_Mrtee", "Button_Pandarean", "Button_Q") + @"
object Menu/Resume/CupName
add Menu/Resume/CupName UILabel
add Menu/Resume/CupName UILocalize
object Menu/Resume/CupMatch
add Menu/Resume/CupMatch UILabel
add Menu/Resume/CupMatch UILocalize
active Menu/Resume false
set Menu/ProgressManager UnlockCups buttonResume @Menu/Resume
active Menu true
frames 2
active Menu/PanelCupItems true
");
		// Two of the three cups count as unlocked, shown as 66%. The Resume button appears with
		// the keys CupPandarean and CupMatch3, taken from the suspended cup and match.
		Assert.Equal("Unlock progress: 66%", Text("UnlockBar/Label"));
		Assert.True(Active("Button_Pandarean/Active"));
		Assert.True(Active("Button_Q/Locked"));
		Assert.True(Active("Menu/Resume"));
		Assert.Equal("CupPandarean", GameObject.Find("Resume/CupName").GetComponent<UILocalize>().key);
		Assert.Equal("CupMatch3", GameObject.Find("Resume/CupMatch").GetComponent<UILocalize>().key);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void GadgetStoreUnlocksGadgetsByTheirSkillLevel()
	{
		Harness.Run("");
		// Energy level 1 is the only skill level set.
		EncryptedPlayerPrefs.SetInt("EnergyLvl", 1);
		Harness.More(Unlocks + Panel("PanelStoreGadgetItems", "Untagged", "unlockgadget", "ButtonIsLocked", "Button_5_Energy", "Button_5_Bombs", "Button_12_mix") + @"
active Menu true
frames 2
active Menu/PanelStoreGadgetItems true
");
		Assert.True(Active("Button_5_Energy/Active"));
		Assert.True(Active("Button_5_Bombs/Locked"));
		Assert.True(Active("Button_12_mix/Locked"));
		// Only the 5 energy pack is unlocked, and the gadget panel leaves the unlock bar hidden.
		Assert.False(Active("Menu/UnlockBar"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void PaddleUnlockedByACupIsAnnouncedOnceBackInTheMenu()
	{
		Harness.Run("");
		// endcup and unlockedPaddle katanare stand for a cup just finished that unlocked a paddle.
		EncryptedPlayerPrefs.SetInt("endcup", 1);
		EncryptedPlayerPrefs.SetString("unlockedPaddle", "katanare");
		Harness.More(Unlocks + @"
object Menu/PanelMain panelmain
object Menu/PanelCup
active Menu/PanelCup false
object Menu/PanelCupItems
active Menu/PanelCupItems false
object Menu/NewPaddle
active Menu/NewPaddle false
add Menu/ProgressManager FirstLoad
set Menu/ProgressManager FirstLoad menuPrefs @Menu/MenuPrefs
set Menu/ProgressManager FirstLoad panelCup @Menu/PanelCup
set Menu/ProgressManager FirstLoad panelCupItem @Menu/PanelCupItems
set Menu/ProgressManager UnlockPaddles newPaddleWindow @Menu/NewPaddle
active Menu true
wait 0.5
");
		// Half a second after the menu starts, the new paddle window and the cup panel must be
		// shown in place of the main panel. The announcement is recorded as katanareShown 1, and
		// endcup is cleared.
		Assert.True(Active("Menu/NewPaddle"));
		Assert.True(Active("Menu/PanelCup"));
		Assert.False(Active("Menu/PanelMain"));
		Assert.Equal(1, Pref("katanareShown"));
		Assert.Equal(0, Pref("endcup"));
		// Calling ShowNewPaddleWindow again after the window is closed must leave it closed, so
		// the paddle is announced only once.
		Harness.More("active Menu/NewPaddle false\nsend ProgressManager ShowNewPaddleWindow\n");
		Assert.False(Active("Menu/NewPaddle"));
		Assert.Empty(EngineLoop.Exceptions);
	}


	// ---------- profile and statistics ----------

	/// <summary>The profile window (hidden) with its stat labels and service buttons, the record label and the profile button.</summary>
	const string Profile = @"
load MainMenu
object Menu
active Menu false
object Menu/Loc
add Menu/Loc UILabel
add Menu/Loc UILocalize
object Menu/GC
object Menu/GP/Button_Facebook/Label
add Menu/GP/Button_Facebook/Label UILabel
add Menu/GP/Button_Facebook/Label UILocalize
object Menu/GP/Button_GooglePlay/Label
add Menu/GP/Button_GooglePlay/Label UILabel
add Menu/GP/Button_GooglePlay/Label UILocalize
object Menu/GP/Button_Achievements/Back
add Menu/GP/Button_Achievements/Back UITexture
object Menu/GP/Button_Achievements/Label
add Menu/GP/Button_Achievements/Label UILabel
add Menu/GP/Button_Achievements BoxCollider
object Menu/GP/Button_Facebook_Out/Back
add Menu/GP/Button_Facebook_Out/Back UITexture
add Menu/GP/Button_Facebook_Out BoxCollider
object Menu/PanelProfile
active Menu/PanelProfile false
add Menu/PanelProfile ProfileWindow
set Menu/PanelProfile ProfileWindow label @Menu/Loc
set Menu/PanelProfile ProfileWindow gamecenterButtons @Menu/GC
set Menu/PanelProfile ProfileWindow googleplayButtons @Menu/GP
object Menu/Label_Record
add Menu/Label_Record UILabel
add Menu/Label_Record ShowPlayerGCStats
object Menu/TopRight_Anchor/Button_Profile/Name
add Menu/TopRight_Anchor/Button_Profile/Name UILabel
object Menu/TopRight_Anchor/Button_Profile/Coins
add Menu/TopRight_Anchor/Button_Profile/Coins UILabel
object Menu/TopRight_Anchor/Button_Profile/Paddle
add Menu/TopRight_Anchor/Button_Profile/Paddle UISprite
object Menu/TopRight_Anchor/Button_Profile/Unlock
add Menu/TopRight_Anchor/Button_Profile ProfileButton
set Button_Profile ProfileButton playerName @Button_Profile/Name
set Button_Profile ProfileButton playerCoins @Button_Profile/Coins
set Button_Profile ProfileButton paddleSprite @Button_Profile/Paddle
set Button_Profile ProfileButton unlock @Button_Profile/Unlock
";

	/// <summary>
	/// Each entry is both a child object name under PanelProfile and the ProfileWindow field that
	/// is set to it.
	/// </summary>
	static readonly string[] Stats = { "playerName", "survivalRank", "multiplayerRank", "ballsHit", "pointsScored", "onlineStreak", "targetsHit", "timePlayed", "totalWins" };

	static string ProfileLabels()
	{
		// Builds one UILabel per stat and wires it to the same-named ProfileWindow field, so
		// adding a stat only needs a new name in Stats.
		return string.Concat(Stats.Select(l => $"object Menu/PanelProfile/{l}\nadd Menu/PanelProfile/{l} UILabel\nset Menu/PanelProfile ProfileWindow {l} @Menu/PanelProfile/{l}\n"));
	}

	[Fact]
	public void ProfileShowsTheStoredStatisticsWithThePlayTimeAdded()
	{
		// The static platform instance is signed out first, so the profile shows the unsigned name
		// PLAYER.
		PlayGamesPlatform.Instance.SignOut();
		Harness.Run("object EULA\nadd EULA EulaInit\n");
		// EULA is stored as 0, which is expected to take the under-13 path.
		EncryptedPlayerPrefs.SetInt("EULA", 0);
		EncryptedPlayerPrefs.SetString("record", "1250");
		EncryptedPlayerPrefs.SetInt("playerranking", 1300);
		EncryptedPlayerPrefs.SetInt("totalBallHits", 340);
		EncryptedPlayerPrefs.SetInt("scoredPoints", 57);
		EncryptedPlayerPrefs.SetInt("maxOnlineStreak", 4);
		EncryptedPlayerPrefs.SetInt("totalTargets", 12);
		EncryptedPlayerPrefs.SetFloat("elapsedTime", 3600f);
		EncryptedPlayerPrefs.SetInt("gamesWon", 7);
		EncryptedPlayerPrefs.SetInt("gamesLost", 3);
		EncryptedPlayerPrefs.SetInt("coins", 25);
		EncryptedPlayerPrefs.SetInt("paddle", 5);
		EncryptedPlayerPrefs.SetInt("newPaddleAlert", 1);
		// The menu runs 100 seconds before the EULA object receives OnApplicationQuit. The profile
		// panel opens last.
		string output = Harness.More(Profile + ProfileLabels() + @"
active Menu true
wait 100
send EULA OnApplicationQuit
active Menu/PanelProfile true
");
		// The 100 seconds are added to the stored 3600 at quit, so elapsedTime must land near
		// 3700; the one-second margin allows for frame timing.
		Assert.InRange(EncryptedPlayerPrefs.GetFloat("elapsedTime", 0f), 3699f, 3701f);
		Assert.Equal("PLAYER", Text("PanelProfile/playerName"));
		// The survival rank is read from the record string and the multiplayer rank from
		// playerranking, with three spaces after each key.
		Assert.Equal("Profile_RankSurv   1250", Text("PanelProfile/survivalRank"));
		Assert.Equal("Profile_RankMulti   1300", Text("PanelProfile/multiplayerRank"));
		Assert.Equal("Profile_Balls 340", Text("PanelProfile/ballsHit"));
		Assert.Equal("Profile_Points 57", Text("PanelProfile/pointsScored"));
		Assert.Equal("Profile_Streak 4", Text("PanelProfile/onlineStreak"));
		Assert.Equal("Profile_Targets 12", Text("PanelProfile/targetsHit"));
		Assert.Equal("Profile_Time 01h 03m", Text("PanelProfile/timePlayed"));
		// Wins are shown as 7 of 10, where the total is gamesWon 7 + gamesLost 3.
		Assert.Equal("Profile_Wins 7 Profile_WinsOf 10", Text("PanelProfile/totalWins"));
		// The under-13 path is logged and the Google Play button group is hidden.
		Assert.Contains("Age < 13, deactivating services", output);
		Assert.False(Active("Menu/GP"));
		Assert.Equal("1250", Text("Label_Record"));
		Assert.Equal("PLAYER", Text("Button_Profile/Name"));
		Assert.Equal("25", Text("Button_Profile/Coins"));
		// The profile button shows the stored coins, the sprite expected for paddle 5, and the
		// Unlock marker because newPaddleAlert is set.
		Assert.Equal("slay", GameObject.Find("Button_Profile/Paddle").GetComponent<UISprite>().spriteName);
		Assert.True(Active("Button_Profile/Unlock"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void SignedInPlayerNameIsShortenedAndServiceButtonsShown()
	{
		Harness.Run("");
		EncryptedPlayerPrefs.SetInt("EULA", 1);
		// The display name is 29 characters long, to test how names are shortened.
		PlayGamesPlatform.Instance.UserDisplayName = "Tabletop Champion Of The Dojo";
		PlayGamesPlatform.Instance.Authenticate(ok => { });
		// The platform instance is static and outlives the harness run. The finally block
		// therefore signs out and restores the name Player even when an assertion fails, so later
		// tests do not start signed in.
		try
		{
			Harness.More(Profile + ProfileLabels() + "active Menu true\nframes 1\nactive Menu/PanelProfile true\n");
			// The profile button shows the first 7 characters uppercased. The panel shows the
			// first 17, TABLETOP CHAMPION, followed by three dots.
			Assert.Equal("TABLETO", Text("Button_Profile/Name"));
			Assert.Equal("TABLETOP CHAMPION...", Text("PanelProfile/playerName"));
			Assert.True(Active("Menu/GP"));
			// Once signed in, the Google Play button's label uses its sign-out key and the
			// Achievements collider is enabled.
			Assert.Equal("SocialGooglePlayOut", GameObject.Find("Button_GooglePlay/Label").GetComponent<UILocalize>().key);
			Assert.True(GameObject.Find("Button_Achievements").GetComponent<Collider>().enabled);
			Assert.Empty(EngineLoop.Exceptions);
		}
		finally { PlayGamesPlatform.Instance.SignOut(); PlayGamesPlatform.Instance.UserDisplayName = "Player"; }
	}
}
