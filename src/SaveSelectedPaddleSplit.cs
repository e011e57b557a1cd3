/*
 * Handles a paddle button on the split-screen selection screen. On click it reads the paddle name
 * from the linked button's name, maps it to a numeric paddle id and saves it through MenuPrefs for
 * player 1 or player 2, then relabels this button. Only the player 1 path reports the choice to
 * Flurry, and no purchase state or coins are checked.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class SaveSelectedPaddleSplit : MonoBehaviour {
	
	/// <summary>
	/// public variables
	/// </summary>
	public MenuPrefs menuPrefs;
	/// <summary>
	/// Its name supplies the paddle, as the text after the first underscore.
	/// </summary>
	public GameObject button;
	/// <summary>
	/// Chooses whether the id goes to SaveSelectedPaddle2Prefs instead of SaveSelectedPaddlePrefs.
	/// </summary>
	public bool isPlayer2;
	
	
	/// <summary>
	/// name of the paddle got in the button name
	/// </summary>
	private string selectedPaddle;                    //paddle selected

	/// <summary>
	/// Connection to Analytics service
	/// </summary>	
	private FlurryCenter flurryCenter;

	/// <summary>
	/// PlayerPrefs variables of Paddle Value
	/// </summary>
	const int trainingPaddle =0;                                
	/// <summary>
	/// These ids are the values written to prefs; they must match whatever reads the saved paddle
	/// back.
	/// </summary>
	const int basePaddle = 1;                                   
	const int bigPaddle = 2;                                        
	const int katanarePaddle = 3;
	const int spoonPaddle = 4;
	const int slayerPaddle = 5;
	const int quantumPaddle = 6;
	const int hackedPaddle = 7;
	const int championPaddle = 8;
	const int masterPaddle = 9;
	const int idolPaddle = 10;
	const int sacredPaddle = 11;
	
	private void OnClick()
	{
		// Example: a button named Button_Katanare gives katanare; a name without an underscore
		// makes btnName[1] throw.
		string[] btnName = Regex.Split(button.name, "_");
	    selectedPaddle = btnName[1];
		selectedPaddle = selectedPaddle.ToLower();	
		
		// Looked up on every click; a missing Flurry object throws before any paddle is saved.
		flurryCenter = GameObject.Find("Flurry").GetComponent<FlurryCenter>();
		
		// Both branches end by relabelling this button, so the label changes even if the name
		// matched no paddle.
		if(!isPlayer2) {
			SelectPaddle();
			LocalizeSelectButton();
		}
		else {
			SelectPaddle2();
			LocalizeSelectButton();
		}
	}
	

	/// <summary>
	/// stores the selectedPaddle in PlayerPrefs
	/// </summary>
	private void SelectPaddle()
	{		
		// An unmatched name saves nothing, yet analytics below are still sent for it; note q is
		// the name for id 6 and staff for id 11.
		if(selectedPaddle == "training")
			menuPrefs.SaveSelectedPaddlePrefs(trainingPaddle);
		
		else if(selectedPaddle == "base")
			menuPrefs.SaveSelectedPaddlePrefs(basePaddle);      
		
		else if(selectedPaddle == "big")
			menuPrefs.SaveSelectedPaddlePrefs(bigPaddle);   
		
		else if(selectedPaddle == "katanare")
			menuPrefs.SaveSelectedPaddlePrefs(katanarePaddle);
		
		else if(selectedPaddle == "spoon")
			menuPrefs.SaveSelectedPaddlePrefs(spoonPaddle);
		
		else if(selectedPaddle == "slayer")
			menuPrefs.SaveSelectedPaddlePrefs(slayerPaddle);
		
		else if(selectedPaddle == "q")
			menuPrefs.SaveSelectedPaddlePrefs(quantumPaddle);

		else if(selectedPaddle == "hacked")
			menuPrefs.SaveSelectedPaddlePrefs(hackedPaddle);

		else if(selectedPaddle == "champion")
			menuPrefs.SaveSelectedPaddlePrefs(championPaddle);

		else if(selectedPaddle == "master")
			menuPrefs.SaveSelectedPaddlePrefs(masterPaddle);
		
		else if(selectedPaddle == "idol")
			menuPrefs.SaveSelectedPaddlePrefs(idolPaddle);
		
		else if(selectedPaddle == "staff")
			menuPrefs.SaveSelectedPaddlePrefs(sacredPaddle);
		
		flurryCenter.SavePaddleAnalytics(selectedPaddle);
	}
	
	/// <summary>
	/// Same mapping as SelectPaddle but saved as player 2's paddle, with no analytics call.
	/// </summary>
	private void SelectPaddle2()
	{		
		if(selectedPaddle == "training")
			menuPrefs.SaveSelectedPaddle2Prefs(trainingPaddle);
		
		else if(selectedPaddle == "base")
			menuPrefs.SaveSelectedPaddle2Prefs(basePaddle);      
		
		else if(selectedPaddle == "big")
			menuPrefs.SaveSelectedPaddle2Prefs(bigPaddle);   
		
		else if(selectedPaddle == "katanare")
			menuPrefs.SaveSelectedPaddle2Prefs(katanarePaddle);
		
		else if(selectedPaddle == "spoon")
			menuPrefs.SaveSelectedPaddle2Prefs(spoonPaddle);
		
		else if(selectedPaddle == "slayer")
			menuPrefs.SaveSelectedPaddle2Prefs(slayerPaddle);
		
		else if(selectedPaddle == "q")
			menuPrefs.SaveSelectedPaddle2Prefs(quantumPaddle);

		else if(selectedPaddle == "hacked")
			menuPrefs.SaveSelectedPaddle2Prefs(hackedPaddle);

		else if(selectedPaddle == "champion")
			menuPrefs.SaveSelectedPaddle2Prefs(championPaddle);

		else if(selectedPaddle == "master")
			menuPrefs.SaveSelectedPaddle2Prefs(masterPaddle);
		
		else if(selectedPaddle == "idol")
			menuPrefs.SaveSelectedPaddle2Prefs(idolPaddle);
		
		else if(selectedPaddle == "staff")
			menuPrefs.SaveSelectedPaddle2Prefs(sacredPaddle);
	}
	
	/// <summary>
	/// localizes the label inside the button when a new Paddle is selected
	/// </summary>
	private void LocalizeSelectButton()
	{
		// The Label child must have a UILocalize component; its key becomes PaddleReady and
		// Localize refreshes the shown text.
		UILocalize label = transform.FindChild("Label").GetComponent<UILocalize>();
		label.key = "PaddleReady";
		label.Localize();
	}

}
