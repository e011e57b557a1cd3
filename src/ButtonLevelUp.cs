/*
 * Drives one skill-upgrade button in a sensei skill menu, using the last character of the
 * GameObject's name ("1", "2" or "3") as the tier and a name substring (Energy, Bomb, Multiball,
 * Extensions, Stash) as the skill. On enable it reads saved levels from EncryptedPlayerPrefs to
 * hide tiers that aren't reachable yet and to mark bought tiers as locked. It also resets the
 * shared "TempSP" counter and the selection keys. Buttons coordinate only through the
 * "lastActiveSkillButton", "selectedSkill" and "TempSP" keys: a click on one button undoes the
 * previous button by finding it by name, which refunds its point. A fill bar on tier 2 and 3
 * buttons animates one step per FixedUpdate.
 */
using UnityEngine;
using System.Collections;

public class ButtonLevelUp : MonoBehaviour {
	
	/// <summary>
	/// Target of the "Activate" iTween event and of the shrink-to-zero ScaleTo in UndoSelection;
	/// assigned from outside this script.
	/// </summary>
	public GameObject buttonColor;
	/// <summary>
	/// Found only on tier 2 and 3 buttons, so it stays null on tier 1. CheckStatus uses it only
	/// inside those tiers' branches.
	/// </summary>
	private GameObject flecha;
	/// <summary>
	/// Bar that FillBar animates; like flecha, it is looked up only for names ending in "2" or "3".
	/// </summary>
	private UISlider fill;
	
	/// <summary>
	/// While set, FillBar adds 0.1 to fillProgress each fixed step until it reaches 1. Every place
	/// that sets it is limited to tiers 2 and 3, so fill is never null when it is used.
	/// </summary>
	private bool fillingEnergy = false;
	/// <summary>
	/// Counterpart of fillingEnergy: set by UndoSelection to drain the bar back to 0.
	/// </summary>
	private bool depletingEnergy = false;
	/// <summary>
	/// Shared by filling and draining, so a drain starts from wherever the fill stopped.
	/// </summary>
	private float fillProgress = 0;
	
	
	/// <summary>
	/// Label showing TempSP, the points left during this session's pending selection.
	/// </summary>
	private UILabel skillPointsLeft;
	private bool buttonIsOn = false;
	private GameObject confirmButton;
	private GameObject senseiWindow;
	
	//Variable for storage of the current SP of the player
	private int currentSP;
	//Variable for indicatin if this button can not be selected, due to buying it.
	private bool cannotSelect = false; 
	
	void Awake()
	{
		InitializeEncryptedPrefs();
	}
	
	
	
	
	void OnEnable()
	{
		// Runs on every enable, not just once, so the lock state and the point counter are rebuilt
		// each time the menu reopens.
		InitializeButton();
		
	}
	
	void OnDisable()
	{
		// Clears the selection keys so later clicks on other buttons don't try to GameObject.Find
		// a button that is no longer active, because Find skips inactive objects.
		EmptyTemporarySkillValues ();	
	}
	
	void InitializeEncryptedPrefs()
	{
	}
	
	void InitializeButton()
	{
		//Finds the window of  the sensei.
		senseiWindow = GameObject.Find("SenseiWindow");
	
		// Only tiers 2 and 3 have an arrow and a fill bar as children; FindChild on a tier 1
		// button would throw here.
		if(gameObject.name[gameObject.name.Length-1].ToString() == "2" || gameObject.name[gameObject.name.Length-1].ToString() == "3")
		{
			flecha = gameObject.transform.FindChild("Flecha_01").gameObject;
			fill = gameObject.transform.FindChild("FillBar").gameObject.GetComponent<UISlider>();
		}
		skillPointsLeft = GameObject.Find("Points_Left_Number").GetComponent<UILabel>();
		// Both the label and TempSP start from the saved "SPleft", defaulting to 0 when the key is
		// missing.
		skillPointsLeft.text = EncryptedPlayerPrefs.GetInt("SPleft",0).ToString();
		// TempSP is the working copy that clicks spend and undos refund; SPleft itself is not
		// written anywhere in this class.
		EncryptedPlayerPrefs.SetInt("TempSP", EncryptedPlayerPrefs.GetInt("SPleft",0));
		
		
		// ButtonIsActive may deactivate this button, and CheckStatus then still runs on it. The
		// clear that follows wipes any selection from before.
		ButtonIsActive();
		CheckStatus();
		EmptyTemporarySkillValues();
		// Read after TempSP was reset to the same value, so right after enable currentSP ==
		// TempSP. OnClick uses this equality to tell that no point is pending.
		currentSP = EncryptedPlayerPrefs.GetInt("SPleft");
		//Gets the confirm button in case it is prwssed.
		confirmButton = GameObject.Find ("Button_COMFIRMSKILL");
		//Loads the general description of the Sensei.
		LoadFirstDescription();
	}
	
	void EmptyTemporarySkillValues()
	{
		EncryptedPlayerPrefs.SetString("lastActiveSkillButton", "empty");
		EncryptedPlayerPrefs.SetString("selectedSkill", "empty");
	}
	
	
	/// <summary>
	/// Hides a tier until the one before it is bought: tier 2 needs level 1 or more, and tier 3
	/// needs 2 or more. Example: EnergyLvl = 1 keeps Energy…2 visible and deactivates Energy…3.
	/// </summary>
	void ButtonIsActive()
	{
		//Se fija cuales están prendidos a la hora de cargar los datos
		if(gameObject.name.Contains("Energy"))
		{
			// && binds tighter than ||, so this reads as (tier 3 and level < 2) or (tier 2 and
			// level < 1); tier 1 is never hidden.
			if(gameObject.name[gameObject.name.Length - 1].ToString() == "3" && EncryptedPlayerPrefs.GetInt("EnergyLvl",0) < 2 || gameObject.name[gameObject.name.Length - 1].ToString() == "2" && EncryptedPlayerPrefs.GetInt("EnergyLvl",0) < 1)
			{
				gameObject.SetActiveRecursively(false);
			}
			
		}
		else if(gameObject.name.Contains("Bomb"))
		{
			if(gameObject.name[gameObject.name.Length-1].ToString() == "3" && EncryptedPlayerPrefs.GetInt("BombLvl",0) < 2 || gameObject.name[gameObject.name.Length - 1].ToString() == "2" && EncryptedPlayerPrefs.GetInt("BombLvl",0) < 1)
			{
				gameObject.SetActiveRecursively(false);
			}
		}
		else if(gameObject.name.Contains("Multiball"))
		{
			if(gameObject.name[gameObject.name.Length-1].ToString() == "3" && EncryptedPlayerPrefs.GetInt("MultiballLvl",0) < 2 || gameObject.name[gameObject.name.Length - 1].ToString() == "2" && EncryptedPlayerPrefs.GetInt("MultiballLvl",0) < 1)
			{
				gameObject.SetActiveRecursively(false);
			}
			
		}
		else if(gameObject.name.Contains("Extensions"))
		{
			
			if(gameObject.name[gameObject.name.Length-1].ToString() == "3" && EncryptedPlayerPrefs.GetInt("ExtensionsLvl",0) < 2 || gameObject.name[gameObject.name.Length - 1].ToString() == "2" && EncryptedPlayerPrefs.GetInt("ExtensionsLvl",0) < 1)
			{
				gameObject.SetActiveRecursively(false);
			}
		}
		else if(gameObject.name.Contains("Stash"))
		{
			if(gameObject.name[gameObject.name.Length-1].ToString() == "3" && EncryptedPlayerPrefs.GetInt("StashLvl",0) < 2 || gameObject.name[gameObject.name.Length - 1].ToString() == "2" && EncryptedPlayerPrefs.GetInt("StashLvl",0) < 1)
			{
				gameObject.SetActiveRecursively(false);
			}
		}
	}
	/// <summary>
	/// Marks tiers already bought as locked: tier 1 when level &gt;= 1, tier 2 when level &gt;= 2,
	/// tier 3 only when level == 3. Locked tiers play "Activate", and for tiers 2 and 3 the arrow
	/// fades to transparent black over 1 second and the bar fills.
	/// </summary>
	void CheckStatus()
	{
		// These are independent ifs rather than else-ifs, so a name containing two skill
		// substrings would get both blocks.
		if(gameObject.name.Contains("Energy"))
		{
			if(gameObject.name[gameObject.name.Length-1].ToString() == "1" && EncryptedPlayerPrefs.GetInt("EnergyLvl",0)>= 1)
			{
				iTweenEvent.GetEvent(buttonColor, "Activate").Play();
				cannotSelect = true;
			}
			if(gameObject.name[gameObject.name.Length-1].ToString() == "2" && EncryptedPlayerPrefs.GetInt("EnergyLvl",0)>= 2)
			{
					iTweenEvent.GetEvent(buttonColor, "Activate").Play();
					TweenColor.Begin(flecha,1f, new Color(0f,0f,0f,0f));
					fillingEnergy = true;
					cannotSelect = true;	
			}
			if(gameObject.name[gameObject.name.Length-1].ToString() == "3" && EncryptedPlayerPrefs.GetInt("EnergyLvl",0)== 3)
			{
					iTweenEvent.GetEvent(buttonColor, "Activate").Play();
					TweenColor.Begin(flecha,1f, new Color(0f,0f,0f,0f));
					fillingEnergy = true;
					cannotSelect = true;
					
			}
			
		}
		if(gameObject.name.Contains("Bomb"))
		{
			if(gameObject.name[gameObject.name.Length-1].ToString() == "1" && EncryptedPlayerPrefs.GetInt("BombLvl",0)>= 1)
			{
				iTweenEvent.GetEvent(buttonColor, "Activate").Play();
				cannotSelect = true;
			}
			if(gameObject.name[gameObject.name.Length-1].ToString() == "2" && EncryptedPlayerPrefs.GetInt("BombLvl",0)>= 2)
			{
				iTweenEvent.GetEvent(buttonColor, "Activate").Play();
				TweenColor.Begin(flecha,1f, new Color(0f,0f,0f,0f));
				fillingEnergy = true;
				cannotSelect = true;
			}
			if(gameObject.name[gameObject.name.Length-1].ToString() == "3" && EncryptedPlayerPrefs.GetInt("BombLvl",0)== 3)
			{
				iTweenEvent.GetEvent(buttonColor, "Activate").Play();
				TweenColor.Begin(flecha,1f, new Color(0f,0f,0f,0f));
				fillingEnergy = true;
				cannotSelect = true;
			}
		}
		if(gameObject.name.Contains("Multiball"))
		{
			if(gameObject.name[gameObject.name.Length-1].ToString() == "1" && EncryptedPlayerPrefs.GetInt("MultiballLvl",0)>= 1)
			{
				iTweenEvent.GetEvent(buttonColor, "Activate").Play();
				cannotSelect = true;
			}
			if(gameObject.name[gameObject.name.Length-1].ToString() == "2" && EncryptedPlayerPrefs.GetInt("MultiballLvl",0)>= 2)
			{
				iTweenEvent.GetEvent(buttonColor, "Activate").Play();
				TweenColor.Begin(flecha,1f, new Color(0f,0f,0f,0f));
				fillingEnergy = true;
				cannotSelect = true;
			}
			if(gameObject.name[gameObject.name.Length-1].ToString() == "3" && EncryptedPlayerPrefs.GetInt("MultiballLvl",0)== 3)
			{
				iTweenEvent.GetEvent(buttonColor, "Activate").Play();
				TweenColor.Begin(flecha,1f, new Color(0f,0f,0f,0f));
				fillingEnergy = true;
				cannotSelect = true;
			}
		}
		if(gameObject.name.Contains("Extensions"))
		{
			if(gameObject.name[gameObject.name.Length-1].ToString() == "1" && EncryptedPlayerPrefs.GetInt("ExtensionsLvl",0)>= 1)
			{
				iTweenEvent.GetEvent(buttonColor, "Activate").Play();
				cannotSelect = true;
			}
			if(gameObject.name[gameObject.name.Length-1].ToString() == "2" && EncryptedPlayerPrefs.GetInt("ExtensionsLvl",0)>= 2)
			{
				iTweenEvent.GetEvent(buttonColor, "Activate").Play();
				TweenColor.Begin(flecha,1f, new Color(0f,0f,0f,0f));
				fillingEnergy = true;
				cannotSelect = true;
			}
			if(gameObject.name[gameObject.name.Length-1].ToString() == "3" && EncryptedPlayerPrefs.GetInt("ExtensionsLvl",0)== 3)
			{
				iTweenEvent.GetEvent(buttonColor, "Activate").Play();
				TweenColor.Begin(flecha,1f, new Color(0f,0f,0f,0f));
				fillingEnergy = true;
				cannotSelect = true;
			}
		}
		if(gameObject.name.Contains("Stash"))
		{
			if(gameObject.name[gameObject.name.Length-1].ToString() == "1" && EncryptedPlayerPrefs.GetInt("StashLvl",0)>= 1)
			{
				iTweenEvent.GetEvent(buttonColor, "Activate").Play();
				cannotSelect = true;
			}
			if(gameObject.name[gameObject.name.Length-1].ToString() == "2" && EncryptedPlayerPrefs.GetInt("StashLvl",0)>= 2)
			{
				iTweenEvent.GetEvent(buttonColor, "Activate").Play();
				TweenColor.Begin(flecha,1f, new Color(0f,0f,0f,0f));
				fillingEnergy = true;
				cannotSelect = true;
			}
			if(gameObject.name[gameObject.name.Length-1].ToString() == "3" && EncryptedPlayerPrefs.GetInt("StashLvl",0)== 3)
			{
				iTweenEvent.GetEvent(buttonColor, "Activate").Play();
				TweenColor.Begin(flecha,1f, new Color(0f,0f,0f,0f));
				fillingEnergy = true;
				cannotSelect = true;
			}
		
		}
	}
	/// <summary>
	/// Tier 1, 2 and 3 buttons all take part in one shared selection, and at most one point is
	/// pending at a time.
	/// </summary>
	private void OnClick()
	{
		// Bought tiers ignore clicks entirely.
		if(!cannotSelect)
		{
			// "blocked" means the last click was on the Stash button while it was locked; no point
			// was spent then, so there is nothing to undo. Clicking the same button again also
			// skips the undo.
			if(EncryptedPlayerPrefs.GetString("lastActiveSkillButton") != "empty" && EncryptedPlayerPrefs.GetString("lastActiveSkillButton") !="blocked" && EncryptedPlayerPrefs.GetString("lastActiveSkillButton") !=name)
			{
				debugmostrar.mostrar("Mando a apagar el boton "+ EncryptedPlayerPrefs.GetString("lastActiveSkillButton",name));
				// Undoes the other button by name, which refunds its point to TempSP and drains
				// its bar.
				GameObject.Find(EncryptedPlayerPrefs.GetString("lastActiveSkillButton")).GetComponent<ButtonLevelUp>().UndoSelection();
			}
			

			// Stash can't be picked while all four other skills are at level 0. The click then
			// shows its blocked description and records "blocked" without spending a point.
			if(gameObject.name.Contains("Stash") && EncryptedPlayerPrefs.GetInt("ExtensionsLvl")== 0 && EncryptedPlayerPrefs.GetInt("MultiballLvl")== 0 && EncryptedPlayerPrefs.GetInt("BombLvl")== 0 && EncryptedPlayerPrefs.GetInt("EnergyLvl")== 0)
			{
				EncryptedPlayerPrefs.SetString("lastActiveSkillButton", "blocked");
				// The guard makes only the first blocked click rebuild the description and write
				// "selectedSkill".
				if(EncryptedPlayerPrefs.GetString("selectedSkill") != "blocked")
				{
					LoadDescription();
					SumarSkill();
				}
			}
			else if (EncryptedPlayerPrefs.GetInt("TempSP") >= 1)
			{
				EncryptedPlayerPrefs.SetString("lastActiveSkillButton", name);
				iTweenEvent.GetEvent(buttonColor, "Activate").Play();
				if(gameObject.name[gameObject.name.Length-1].ToString() == "2" || gameObject.name[gameObject.name.Length-1].ToString() == "3")
				{
					fillingEnergy = true;
				}
				
				// The spend step below runs only when TempSP still equals currentSP, i.e. no point
				// is pending. Example: SPleft 3, click Bomb1 and TempSP goes 3→2. Click Energy1:
				// the undo refunds Bomb1 back to 3, and 3 == 3 lets Energy1 spend, leaving 2.
				// Clicking Energy1 again skips the undo, and since 2 != 3 nothing more is spent.
				int currentTempSP = EncryptedPlayerPrefs.GetInt("TempSP");
				// Subtracting 1 from both sides leaves the comparison equal to currentSP ==
				// currentTempSP.
				if( currentSP - 1 == currentTempSP - 1)
				{
					LoadDescription();
					EncryptedPlayerPrefs.SetInt("TempSP" , EncryptedPlayerPrefs.GetInt("TempSP") -1);
					skillPointsLeft.text = EncryptedPlayerPrefs.GetInt("TempSP").ToString();
					// Records which skill the pending point goes to.
					SumarSkill();
				}
				
			}
			
		}
	}
	/// <summary>
	/// Initial state of the sensei window: every skill panel is hidden and only the general
	/// "Select" panel is shown.
	/// </summary>
	void LoadFirstDescription()
	{
		senseiWindow.SetActiveRecursively(true);
		//Turns the unnecessary windows off
		senseiWindow.transform.FindChild("Bomb").gameObject.SetActiveRecursively(false);
		senseiWindow.transform.FindChild("Multiball").gameObject.SetActiveRecursively(false);
		senseiWindow.transform.FindChild("Extensions").gameObject.SetActiveRecursively(false);
		senseiWindow.transform.FindChild("Energy").gameObject.SetActiveRecursively(false);
		senseiWindow.transform.FindChild("Stash").gameObject.SetActiveRecursively(false);
		//Turns the general window on
		senseiWindow.transform.FindChild("Select").gameObject.SetActiveRecursively(true);
	}
	/// <summary>
	/// Shows the description for this button's skill and tier: the other skill panels and "Select"
	/// are hidden, and inside the skill's panel the other two Lvl children are hidden.
	/// </summary>
	void LoadDescription()
	{
		//Turnos the senseiWindow off to reset, it will be turned back on if must.
		senseiWindow.SetActiveRecursively(false);
		//Turns on whatever it must
		if(gameObject.name.Contains("Energy"))
		{
			// Turning the root back on re-enables every child recursively, so each branch must
			// hide the unwanted panels again after this.
			senseiWindow.SetActiveRecursively(true);
			senseiWindow.transform.FindChild("Bomb").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Multiball").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Extensions").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Select").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Stash").gameObject.SetActiveRecursively(false);
			if(gameObject.name[gameObject.name.Length - 1].ToString() == "1")
			{
				senseiWindow.transform.FindChild("Energy/Lvl2").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Energy/Lvl3").gameObject.SetActiveRecursively(false);
			}
			else if(gameObject.name[gameObject.name.Length - 1].ToString() == "2")
			{
				senseiWindow.transform.FindChild("Energy/Lvl1").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Energy/Lvl3").gameObject.SetActiveRecursively(false);
			}
			else if(gameObject.name[gameObject.name.Length - 1].ToString() == "3")
			{
				senseiWindow.transform.FindChild("Energy/Lvl1").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Energy/Lvl2").gameObject.SetActiveRecursively(false);
			}
		
		}
		else if(gameObject.name.Contains("Bomb"))
		{
			senseiWindow.SetActiveRecursively(true);
			senseiWindow.transform.FindChild("Energy").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Multiball").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Extensions").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Select").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Stash").gameObject.SetActiveRecursively(false);
			if(gameObject.name[gameObject.name.Length - 1].ToString() == "1")
			{
				senseiWindow.transform.FindChild("Bomb/Lvl2").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Bomb/Lvl3").gameObject.SetActiveRecursively(false);
			}
			else if(gameObject.name[gameObject.name.Length - 1].ToString() == "2")
			{
				senseiWindow.transform.FindChild("Bomb/Lvl1").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Bomb/Lvl3").gameObject.SetActiveRecursively(false);
			}
			else if(gameObject.name[gameObject.name.Length - 1].ToString() == "3")
			{
				senseiWindow.transform.FindChild("Bomb/Lvl1").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Bomb/Lvl2").gameObject.SetActiveRecursively(false);
			}
		}
		else if(gameObject.name.Contains("Multiball"))
		{
			senseiWindow.SetActiveRecursively(true);
			senseiWindow.transform.FindChild("Energy").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Bomb").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Extensions").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Select").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Stash").gameObject.SetActiveRecursively(false);
			if(gameObject.name[gameObject.name.Length - 1].ToString() == "1")
			{
				senseiWindow.transform.FindChild("Multiball/Lvl2").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Multiball/Lvl3").gameObject.SetActiveRecursively(false);
			}
			else if(gameObject.name[gameObject.name.Length - 1].ToString() == "2")
			{
				senseiWindow.transform.FindChild("Multiball/Lvl1").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Multiball/Lvl3").gameObject.SetActiveRecursively(false);
			}
			else if(gameObject.name[gameObject.name.Length - 1].ToString() == "3")
			{
				senseiWindow.transform.FindChild("Multiball/Lvl1").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Multiball/Lvl2").gameObject.SetActiveRecursively(false);
			}
		}
		else if(gameObject.name.Contains("Extension"))
		{
			senseiWindow.SetActiveRecursively(true);
			senseiWindow.transform.FindChild("Energy").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Multiball").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Bomb").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Stash").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Select").gameObject.SetActiveRecursively(false);
			if(gameObject.name[gameObject.name.Length - 1].ToString() == "1")
			{
				senseiWindow.transform.FindChild("Extensions/Lvl2").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Extensions/Lvl3").gameObject.SetActiveRecursively(false);
			}
			else if(gameObject.name[gameObject.name.Length - 1].ToString() == "2")
			{
				senseiWindow.transform.FindChild("Extensions/Lvl1").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Extensions/Lvl3").gameObject.SetActiveRecursively(false);
			}
			else if(gameObject.name[gameObject.name.Length - 1].ToString() == "3")
			{
				senseiWindow.transform.FindChild("Extensions/Lvl1").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Extensions/Lvl2").gameObject.SetActiveRecursively(false);
			}
		}
		else if(gameObject.name.Contains("Stash"))
		{
			senseiWindow.SetActiveRecursively(true);
			senseiWindow.transform.FindChild("Energy").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Multiball").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Bomb").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Extensions").gameObject.SetActiveRecursively(false);
			senseiWindow.transform.FindChild("Select").gameObject.SetActiveRecursively(false);
			// Same all-levels-zero test as in OnClick and SumarSkill: only the "Blocked" child
			// stays visible.
			if(EncryptedPlayerPrefs.GetInt("ExtensionsLvl")== 0 && EncryptedPlayerPrefs.GetInt("MultiballLvl")== 0 && EncryptedPlayerPrefs.GetInt("BombLvl")== 0 && EncryptedPlayerPrefs.GetInt("EnergyLvl")== 0)
			{
				
				senseiWindow.transform.FindChild("Stash/Lvl1").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Stash/Lvl2").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Stash/Lvl3").gameObject.SetActiveRecursively(false);
			}
			else if(gameObject.name[gameObject.name.Length - 1].ToString() == "1")
			{
				senseiWindow.transform.FindChild("Stash/Blocked").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Stash/Lvl2").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Stash/Lvl3").gameObject.SetActiveRecursively(false);
			}
			else if(gameObject.name[gameObject.name.Length - 1].ToString() == "2")
			{
				senseiWindow.transform.FindChild("Stash/Blocked").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Stash/Lvl1").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Stash/Lvl3").gameObject.SetActiveRecursively(false);
			}
			else if(gameObject.name[gameObject.name.Length - 1].ToString() == "3")
			{
				senseiWindow.transform.FindChild("Stash/Blocked").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Stash/Lvl1").gameObject.SetActiveRecursively(false);
				senseiWindow.transform.FindChild("Stash/Lvl2").gameObject.SetActiveRecursively(false);
			}
		
		}		
	}
	/// <summary>
	/// Reverses a pending selection when another button is clicked. It assumes this button spent a
	/// point, so it refunds exactly one.
	/// </summary>
	public void UndoSelection()
	{
		debugmostrar.mostrar("Turning button off "+ name);
		// Stops any running ScaleTo first, so the shrink to scale 0 over 0.5 s isn't fought by an
		// earlier scale tween.
		iTween.Stop(buttonColor, "ScaleTo");
		iTween.ScaleTo(buttonColor, new Hashtable(){
            {"x", 0}, {"y", 0}, {"z", 0}, {"time", .5f}});
		EncryptedPlayerPrefs.SetInt("TempSP" , EncryptedPlayerPrefs.GetInt("TempSP") +1);
		skillPointsLeft.text = EncryptedPlayerPrefs.GetInt("TempSP").ToString();
		// Only tiers 2 and 3 have a bar to drain.
		if(gameObject.name[gameObject.name.Length-1].ToString() == "2" || gameObject.name[gameObject.name.Length-1].ToString() == "3")
		{
			
			depletingEnergy = true;
			debugmostrar.mostrar("mando a bajar la barra de "+ name +"que es "+ fill.transform.name);
		}
		
	}
	
	/// <summary>
	/// Writes the skill key that other code reads from "selectedSkill": "energy", "bomb",
	/// "multiball", "extension" (singular) or "stash", or "blocked" for a locked Stash.
	/// </summary>
	void SumarSkill()
	{
		if(gameObject.name.Contains("Energy"))
		{
			EncryptedPlayerPrefs.SetString("selectedSkill", "energy");
		}
		if(gameObject.name.Contains("Bomb"))
		{
			EncryptedPlayerPrefs.SetString("selectedSkill", "bomb");
		}
		if(gameObject.name.Contains("Multiball"))
		{
			EncryptedPlayerPrefs.SetString("selectedSkill", "multiball");
		}
		if(gameObject.name.Contains("Extensions"))
		{
			EncryptedPlayerPrefs.SetString("selectedSkill", "extension");
		}
		if(gameObject.name.Contains("Stash"))
		{
			// Stash is "blocked" while Extensions, Multiball, Bomb and Energy are all still level
			// 0.
			if(EncryptedPlayerPrefs.GetInt("ExtensionsLvl")== 0 && EncryptedPlayerPrefs.GetInt("MultiballLvl")== 0 && EncryptedPlayerPrefs.GetInt("BombLvl")== 0 && EncryptedPlayerPrefs.GetInt("EnergyLvl")== 0)
			{
				EncryptedPlayerPrefs.SetString("selectedSkill", "blocked");	
			}
			else
			{
				EncryptedPlayerPrefs.SetString("selectedSkill", "stash");
			}
		}
	}
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Runs on the physics timestep, so the bar's speed follows the fixed step rate rather than the
	/// frame rate.
	/// </summary>
	void FixedUpdate()
	{
		FillBar();
	}
	
	/// <summary>
	/// Moves the bar 0.1 per fixed step, so a full fill or drain takes about ten steps.
	/// </summary>
	void FillBar()
	{
		
		if(fillingEnergy)
		{
			
			fillProgress += .1f;
			fill.sliderValue = fillProgress;
			// The stop test is >= rather than ==, because summed float steps of 0.1 may land
			// slightly past 1.
			if(fillProgress >= 1)
			{
				fillingEnergy = false;
			}
		}
		if(depletingEnergy)
		{
			
			fillProgress -= .1f;
			fill.sliderValue = fillProgress;
			// Uses <= for the same reason, so the drain stops even if fillProgress dips a little
			// below 0.
			if (fillProgress <= 0)
			{
				depletingEnergy = false;
			}
		}
		
	}
	
}
