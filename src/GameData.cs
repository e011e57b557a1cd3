/*
 * Holds the game's configuration for characters, paddles and tournament cups as hard-coded values,
 * all in static members. Callers first store the current selection through the setters: character
 * name, paddle index, cup name and match number. They then call ReturnCharacterData,
 * ReturnPaddleData or ReturnCupData, and each builds a fresh Hashtable from that stored selection.
 * ReturnCupData dispatches on the cup name to one of five private builders. Each builder picks the
 * opponent, stage and levels by match number, and also writes an overall match index under
 * "matchLevel" through EncryptedPlayerPrefs. StageData maps a character name to a stage using only
 * its argument, not the stored selection.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Every field and method is static, so values set through the setters are shared by all GameData
/// instances and are readable even when no instance exists in a scene.
/// </summary>
public class GameData : MonoBehaviour
{
	/// <summary>
	/// Character identifiers, used both as switch labels and as stored values. The "name" entry of
	/// a character table and the "character" entry of a cup table carry these exact strings. C#
	/// string switches compare ordinally and case-sensitively, so callers must pass these lowercase
	/// spellings.
	/// </summary>
	private const string mrtee 		= "mrtee";
	private const string slay  		= "slay";
	private const string yu    		= "yu";
	private const string yoko  		= "yoko";
	private const string hal   		= "hal";
	private const string feyfey		= "feyfey";
	private const string drq   		= "drq";
	private const string ken   		= "ken";

	/// <summary>
	/// Stage identifiers returned in cup tables and by StageData. The field rio holds "alley", so
	/// every stage chosen through rio is reported as "alley".
	/// </summary>
	private const string dojo 		= "dojo";
	private const string lab  		= "lab";
	private const string labhal		= "labhal";
	private const string castle		= "castle";
	private const string rio		= "alley";
	private const string gym		= "gym";
	private const string garden		= "garden";

	/// <summary>
	/// Current selection, written only by the setters below. Before any setter runs, characterName
	/// and currentCup are null and paddle and currentMatch are 0. With those defaults
	/// ReturnCharacterData and ReturnCupData return empty tables, and ReturnPaddleData returns the
	/// paddle 0 values.
	/// </summary>
	private static string characterName = null;
	private static int paddle;
	private static int currentMatch;
	private static string currentCup    = null;

	/// <summary>
	/// Each of these fields is reassigned to a new Hashtable on every call. A table handed out
	/// earlier is therefore not altered by later calls; the field only references the most recent
	/// one.
	/// </summary>
	private static Hashtable characterData = null;
	private static Hashtable paddleData    = null;

	/// <summary>
	/// Per-cup tables, refilled by their builder on each ReturnCupData call. cupData ends up
	/// referencing the same object as the builder's field.
	/// </summary>
	private static Hashtable vintageCupData      		= null;
	private static Hashtable pandareanCupData    		= null;
	private static Hashtable twilightCupData     		= null;
	private static Hashtable qLabsCupData	     		= null;
	private static Hashtable singularityCupData	 		= null;
	private static Hashtable cupData					= null;

	/// <summary>
	/// Builds the stat table for the stored characterName: a "name" string, eight ability ratings,
	/// two serve floats, four defence values, two gadget values and four chance values. Values are
	/// boxed, so readers must unbox with the exact stored type: (int) for the ratings and (float)
	/// for serveHand and serveAir. A (float) cast on an int entry throws InvalidCastException. A
	/// name matching no case, including null, returns an empty table.
	/// </summary>
	public static Hashtable ReturnCharacterData ()
	{
		characterData = new Hashtable();

		// A null string in a C# switch matches no case label, and there is no default here, so the
		// table stays empty.
		switch (characterName) {
		case mrtee:
			characterData.Add("name", mrtee);
			// Ability ratings in this table range from 1 to 5.
			characterData.Add("ofSpin", 	 			  1);
			characterData.Add("power", 		 			  5);
			characterData.Add("aggressive",  			  2);
			characterData.Add("service",  	 			  2);
			characterData.Add("endurance",   			  3);
			characterData.Add("defSmash",    			  3);
			characterData.Add("defSpin",     			  2);
			characterData.Add("agility",     			  3);
			
			// Serve values are floats between 0.1 and 1 across the characters, stored as boxed
			// float rather than int.
			characterData.Add("serveHand",   			  1f);
			characterData.Add("serveAir",    			  0.8f);

			// Defence values range from 1 to 4 across all characters.
			characterData.Add("defMultiB",         		  2);
			characterData.Add("defExtension",      		  1);
			characterData.Add("defSuperCampeones", 		  2);
			characterData.Add("defBomb",       		      3);

			// gadgetAmmount is 6 and gadgetChance is 5 for every character in this switch.
			characterData.Add("gadgetAmmount",    		  6);
			characterData.Add("gadgetChance",    		  5);

			// Chance values range from 1 to 5.
			characterData.Add("bombChance",       		  4);
			characterData.Add("extenChance",      		  2);
			characterData.Add("multiChance",      		  2);
			characterData.Add("refillChance",      		  5);
		break;

		case feyfey:
			characterData.Add("name", feyfey);
			characterData.Add("ofSpin", 	 			  5);
			characterData.Add("power", 		 			  2);
			characterData.Add("aggressive",  			  2);
			characterData.Add("service",  	 			  3);
			characterData.Add("endurance",   			  4);
			characterData.Add("defSmash",    			  4);
			characterData.Add("defSpin",     			  3);
			characterData.Add("agility",     			  2);
			
			characterData.Add("serveHand",   			  0.5f);
			characterData.Add("serveAir",    			  0.75f);

			characterData.Add("defMultiB",         		  3);
			characterData.Add("defExtension",      		  3);
			characterData.Add("defSuperCampeones", 		  1);
			characterData.Add("defBomb",       		      2);

			characterData.Add("gadgetAmmount",    		  6);
			characterData.Add("gadgetChance",    		  5);

			characterData.Add("bombChance",       		  2);
			characterData.Add("extenChance",      		  1);
			characterData.Add("multiChance",      		  5);
			characterData.Add("refillChance",      		  4);
		break;

		case slay:
			characterData.Add("name", slay);
			characterData.Add("ofSpin", 	 			  1);
			characterData.Add("power", 		 			  3);
			characterData.Add("aggressive",  			  5);
			characterData.Add("service",  	 			  2);
			characterData.Add("endurance",   			  2);
			characterData.Add("defSmash",    			  4);
			characterData.Add("defSpin",     			  4);
			characterData.Add("agility",     			  5);

			characterData.Add("serveHand",   			  0.1f);
			characterData.Add("serveAir",    			  1f);

			characterData.Add("defMultiB",         		  4);
			characterData.Add("defExtension",      		  2);
			characterData.Add("defSuperCampeones", 		  1);
			characterData.Add("defBomb",       		      1);

			characterData.Add("gadgetAmmount",    		  6);
			characterData.Add("gadgetChance",    		  5);

			characterData.Add("bombChance",       		  5);
			characterData.Add("extenChance",      		  5);
			characterData.Add("multiChance",      		  2);
			characterData.Add("refillChance",      		  2);
		break;

		case drq:
			characterData.Add("name", drq);
			characterData.Add("ofSpin", 	 			  4);
			characterData.Add("power", 		 			  1);
			characterData.Add("aggressive",  			  5);
			characterData.Add("service",  	 			  1);
			characterData.Add("endurance",   			  2);
			characterData.Add("defSmash",    			  3);
			characterData.Add("defSpin",     			  4);
			characterData.Add("agility",     			  4);

			characterData.Add("serveHand",   			  1f);
			characterData.Add("serveAir",    			  0.9f);
			
			characterData.Add("defMultiB",         		  2);
			characterData.Add("defExtension",      		  4);
			characterData.Add("defSuperCampeones", 		  1);
			characterData.Add("defBomb",       		      3);

			characterData.Add("gadgetAmmount",    		  6);
			characterData.Add("gadgetChance",    		  5);

			characterData.Add("bombChance",       		  5);
			characterData.Add("extenChance",      		  5);
			characterData.Add("multiChance",      		  2);
			characterData.Add("refillChance",      		  2);
		break;

		case yu:
			characterData.Add("name", yu);
			characterData.Add("ofSpin", 	 			  2);
			characterData.Add("power", 		 			  2);
			characterData.Add("aggressive",  			  4);
			characterData.Add("service",  	 			  2);
			characterData.Add("endurance",   			  5);
			characterData.Add("defSmash",    			  2);
			characterData.Add("defSpin",     			  3);
			characterData.Add("agility",     			  5);
			
			characterData.Add("serveHand",   			  0.3f);
			characterData.Add("serveAir",    			  0.55f);
			
			characterData.Add("defMultiB",         		  2);
			characterData.Add("defExtension",      		  2);
			characterData.Add("defSuperCampeones", 		  2);
			characterData.Add("defBomb",       		      2);

			characterData.Add("gadgetAmmount",    		  6);
			characterData.Add("gadgetChance",    		  5);
			
			characterData.Add("bombChance",       		  3);
			characterData.Add("extenChance",      		  2);
			characterData.Add("multiChance",      		  5);
			characterData.Add("refillChance",      		  5);
		break;

		case yoko:
			characterData.Add("name", yoko);
			characterData.Add("ofSpin", 	 			  3);
			characterData.Add("power", 		 			  1);
			characterData.Add("aggressive",  			  3);
			characterData.Add("service",  	 			  3);
			characterData.Add("endurance",   			  3);
			characterData.Add("defSmash",    			  2);
			characterData.Add("defSpin",     			  2);
			characterData.Add("agility",     			  5);
			
			characterData.Add("serveHand",   			  0.8f);
			characterData.Add("serveAir",    			  0.6f);
			
			characterData.Add("defMultiB",         		  1);
			characterData.Add("defExtension",      		  2);
			characterData.Add("defSuperCampeones", 		  3);
			characterData.Add("defBomb",       		      4);

			characterData.Add("gadgetAmmount",    		  6);
			characterData.Add("gadgetChance",    		  5);

			characterData.Add("bombChance",       		  3);
			characterData.Add("extenChance",      		  2);
			characterData.Add("multiChance",      		  2);
			characterData.Add("refillChance",      		  5);
		break;

		// hal has 5 in five of the eight ability ratings and 5 in all four chance values, the
		// highest chance totals in this switch.
		case hal:
			characterData.Add("name", hal);
			characterData.Add("ofSpin", 	 			  5);
			characterData.Add("power", 		 			  5);
			characterData.Add("aggressive",  			  5);
			characterData.Add("service",  	 			  5);
			characterData.Add("endurance",   			  4);
			characterData.Add("defSmash",    			  3);
			characterData.Add("defSpin",     			  4);
			characterData.Add("agility",     			  5);

			characterData.Add("serveHand",   			  0.5f);
			characterData.Add("serveAir",    			  1f);
			
			characterData.Add("defMultiB",         		  4);
			characterData.Add("defExtension",      		  3);
			characterData.Add("defSuperCampeones", 		  4);
			characterData.Add("defBomb",       		      4);

			characterData.Add("gadgetAmmount",    		  6);
			characterData.Add("gadgetChance",    		  5);

			characterData.Add("bombChance",       		  5);
			characterData.Add("extenChance",      		  5);
			characterData.Add("multiChance",      		  5);
			characterData.Add("refillChance",      		  5);
		break;

		// ken's entries equal mrtee's except for "name", ofSpin (2 against 1) and aggressive (1
		// against 2).
		case ken:
			characterData.Add("name", ken);
			characterData.Add("ofSpin", 	 			  2);
			characterData.Add("power", 		 			  5);
			characterData.Add("aggressive",  			  1);
			characterData.Add("service",  	 			  2);
			characterData.Add("endurance",   			  3);
			characterData.Add("defSmash",    			  3);
			characterData.Add("defSpin",     			  2);
			characterData.Add("agility",     			  3);
			
			characterData.Add("serveHand",   			  1f);
			characterData.Add("serveAir",    			  0.8f);
			
			characterData.Add("defMultiB",         		  2);
			characterData.Add("defExtension",      		  1);
			characterData.Add("defSuperCampeones", 		  2);
			characterData.Add("defBomb",       		      3);

			characterData.Add("gadgetAmmount",    		  6);
			characterData.Add("gadgetChance",    		  5);

			characterData.Add("bombChance",       		  4);
			characterData.Add("extenChance",      		  2);
			characterData.Add("multiChance",      		  2);
			characterData.Add("refillChance",      		  5);
		break;
		}

		// Returns the same object now held in characterData.
		return characterData;
	}

	/// <summary>
	/// Builds four integer modifiers (power, size, spin, focus) for the stored paddle index; values
	/// across the cases range from -2 to 3. For example, paddle 11 gives power 3, size -2, spin 3
	/// and focus 3. Unboxing must use (int).
	/// </summary>
	public static Hashtable ReturnPaddleData ()
	{
		paddleData = new Hashtable();

		switch (paddle) {
		case 0:
			paddleData.Add("power", -1);
			paddleData.Add("size", 0);
			paddleData.Add("spin", 0);
			paddleData.Add("focus", 0);
			break;

		case 1:
			paddleData.Add("power", 0);
			paddleData.Add("size", 0);
			paddleData.Add("spin", 0);
			paddleData.Add("focus", 0);
			break;

		case 2:
			paddleData.Add("power", 0);
			paddleData.Add("size", 2);
			paddleData.Add("spin", 0);
			paddleData.Add("focus", 0);
			break;

		case 3:
			paddleData.Add("power", 1);
			paddleData.Add("size", 0);
			paddleData.Add("spin", 0);
			paddleData.Add("focus", 0);
			break;

		case 4:
			paddleData.Add("power", 1);
			paddleData.Add("size", 0);
			paddleData.Add("spin", 1);
			paddleData.Add("focus", 0);
			break;
		
		case 5:
			paddleData.Add("power", 2);
			paddleData.Add("size", 0);
			paddleData.Add("spin", -1);
			paddleData.Add("focus", 0);
			break;

		case 6:
			paddleData.Add("power", 2);
			paddleData.Add("size", -1);
			paddleData.Add("spin", 2);
			paddleData.Add("focus", 0);
			break;

		case 7:
			paddleData.Add("power", 2);
			paddleData.Add("size", 2);
			paddleData.Add("spin", 2);
			paddleData.Add("focus", 0);
			break;

		case 8:
			paddleData.Add("power", 0);
			paddleData.Add("size", 1);
			paddleData.Add("spin", 1);
			paddleData.Add("focus", 1);
			break;
		
		case 9:
			paddleData.Add("power", 0);
			paddleData.Add("size", 2);
			paddleData.Add("spin", 2);
			paddleData.Add("focus", 0);
			break;

		case 10:
			paddleData.Add("power", 2);
			paddleData.Add("size", 3);
			paddleData.Add("spin", 3);
			paddleData.Add("focus", 1);
			break;
		
		case 11:
			paddleData.Add("power", 3);
			paddleData.Add("size", -2);
			paddleData.Add("spin", 3);
			paddleData.Add("focus", 3);
			break;

		case 12:
			paddleData.Add("power", 1);
			paddleData.Add("size", 2);
			paddleData.Add("spin", 0);
			paddleData.Add("focus", 0);
			break;

		// The default entries equal case 0, so an index outside 0–12 (for example -1 or 13) yields
		// the same modifiers as paddle 0.
		default:
			paddleData.Add("power", -1);
			paddleData.Add("size", 0);
			paddleData.Add("spin", 0);
			paddleData.Add("focus", 0);
			break;
		}

		return paddleData;
	}

	/// <summary>
	/// Chooses the opponent table for the stored cup and match. The case labels are the cup keys
	/// callers must pass to SetCurrentCup. An unrecognised cup returns the empty table created
	/// below and writes nothing to EncryptedPlayerPrefs.
	/// </summary>
	public static Hashtable ReturnCupData ()
	{
		// This empty table is the result when no case matches; any matching case replaces it with
		// the builder's table.
		cupData = new Hashtable();

		switch (currentCup) {
		// The cup key "mrtee" (the mrtee constant) selects the vintage table; the other cups are
		// matched by literal strings.
		case mrtee:
			cupData = VintageData();
			break;

		case "pandarean":
			cupData = PandareanData();
		break;

		// The key "q" selects QLabsData.
		case "q":
			cupData = QLabsData();
		break;

		case "singularity":
			cupData = SingularityData();
		break;

		case "twilight":
			cupData = TwilightData();
		break;
		}

		return cupData;
	}

	/// <summary>
	/// Vintage cup, matches 1–4. Each case sets the opponent's "character" and "stage", an int
	/// "dificulty" (spelled as stored) and four int levels. It also stores matchLevel equal to the
	/// match number, 1–4. Difficulty runs 1, 1, 2, 4 across the matches.
	/// </summary>
	private static Hashtable VintageData ()
	{
		vintageCupData = new Hashtable();

		switch (currentMatch) {
		case 1:
			vintageCupData.Add("character", 				 yoko);
			vintageCupData.Add("stage", 					 rio);
			vintageCupData.Add("dificulty", 				   1);
			vintageCupData.Add("energyLvl", 				   1);
			vintageCupData.Add("BombLvl", 					   1);
			vintageCupData.Add("MultiballLvl", 				   1);
			vintageCupData.Add("ExtensionsLvl", 			   1);
			// The SetInt call runs while the table is being built, so merely requesting cup data
			// records this match index. A currentMatch outside 1–4 returns an empty table and
			// leaves matchLevel unchanged. The same holds in every cup builder.
			EncryptedPlayerPrefs.SetInt("matchLevel", 		   1);
		break;

		case 2:
			vintageCupData.Add("character", 				 yu);
			vintageCupData.Add("stage", 					 dojo);
			vintageCupData.Add("dificulty", 				   1);
			vintageCupData.Add("energyLvl", 				   1);
			vintageCupData.Add("BombLvl", 					   1);
			vintageCupData.Add("MultiballLvl", 				   1);
			vintageCupData.Add("ExtensionsLvl", 			   1);
			EncryptedPlayerPrefs.SetInt("matchLevel", 		   2);
		break;

		case 3:
			vintageCupData.Add("character", 				 drq);
			vintageCupData.Add("stage", 					 lab);
			vintageCupData.Add("dificulty", 				   2);
			vintageCupData.Add("energyLvl", 				   1);
			vintageCupData.Add("BombLvl", 					   1);
			vintageCupData.Add("MultiballLvl", 				   1);
			vintageCupData.Add("ExtensionsLvl", 			   1);
			EncryptedPlayerPrefs.SetInt("matchLevel", 		   3);
		break;

		case 4:
			vintageCupData.Add("character", 				 mrtee);
			vintageCupData.Add("stage", 					 gym);
			vintageCupData.Add("dificulty", 				   4);
			vintageCupData.Add("energyLvl", 				   3);
			vintageCupData.Add("BombLvl", 					   1);
			vintageCupData.Add("MultiballLvl", 				   1);
			vintageCupData.Add("ExtensionsLvl", 			   1);
			EncryptedPlayerPrefs.SetInt("matchLevel", 		   4);
		break;
		}

		return vintageCupData;
	}

	/// <summary>
	/// Pandarean cup, matchLevel 5–8, which is 4 plus the match number. Difficulty runs 2, 3, 3, 5.
	/// </summary>
	private static Hashtable PandareanData ()
	{
		pandareanCupData = new Hashtable();

		switch (currentMatch) {
		case 1:
			pandareanCupData.Add("character", 				 yu);
			pandareanCupData.Add("stage", 					 dojo);
			pandareanCupData.Add("dificulty", 				   2);
			pandareanCupData.Add("energyLvl", 				   2);
			pandareanCupData.Add("BombLvl", 				   2);
			pandareanCupData.Add("MultiballLvl", 			   1);
			pandareanCupData.Add("ExtensionsLvl", 			   1);
			EncryptedPlayerPrefs.SetInt("matchLevel", 		   5);
		break;

		case 2:
			pandareanCupData.Add("character", 				 yoko);
			pandareanCupData.Add("stage", 					 rio);
			pandareanCupData.Add("dificulty", 				   3);
			pandareanCupData.Add("energyLvl", 				   1);
			pandareanCupData.Add("BombLvl", 				   1);
			pandareanCupData.Add("MultiballLvl", 			   1);
			pandareanCupData.Add("ExtensionsLvl", 			   1);
			EncryptedPlayerPrefs.SetInt("matchLevel", 		   6);
		break;

		case 3:
			pandareanCupData.Add("character", 				 mrtee);
			pandareanCupData.Add("stage", 					 gym);
			pandareanCupData.Add("dificulty", 				   3);
			pandareanCupData.Add("energyLvl", 				   3);
			pandareanCupData.Add("BombLvl", 				   1);
			pandareanCupData.Add("MultiballLvl", 			   1);
			pandareanCupData.Add("ExtensionsLvl", 			   1);
			EncryptedPlayerPrefs.SetInt("matchLevel", 		   7);
		break;

		// The final match raises MultiballLvl to 3 while BombLvl and ExtensionsLvl stay at 1.
		case 4:
			pandareanCupData.Add("character", 				 feyfey);
			pandareanCupData.Add("stage", 					 garden);
			pandareanCupData.Add("dificulty", 				   5);
			pandareanCupData.Add("energyLvl", 				   2);
			pandareanCupData.Add("BombLvl", 				   1);
			pandareanCupData.Add("MultiballLvl", 			   3);
			pandareanCupData.Add("ExtensionsLvl", 			   1);
			EncryptedPlayerPrefs.SetInt("matchLevel", 		   8);
		break;
		}

		return pandareanCupData;
	}

	/// <summary>
	/// Twilight cup, matchLevel 9–12, which is 8 plus the match number. For example, match 3 gives
	/// feyfey in the garden at difficulty 5 and stores 11. Difficulty runs 4, 4, 5, 7.
	/// </summary>
	private static Hashtable TwilightData ()
	{
		twilightCupData = new Hashtable();

		switch (currentMatch) {
		case 1:
			twilightCupData.Add("character", 				 yoko);
			twilightCupData.Add("stage", 					 rio);
			twilightCupData.Add("dificulty", 				   4);
			twilightCupData.Add("energyLvl", 				   1);
			twilightCupData.Add("BombLvl", 					   1);
			twilightCupData.Add("MultiballLvl", 			   1);
			twilightCupData.Add("ExtensionsLvl", 			   1);
			EncryptedPlayerPrefs.SetInt("matchLevel", 		   9);
		break;

		case 2:
			twilightCupData.Add("character", 				 mrtee);
			twilightCupData.Add("stage", 					 gym);
			twilightCupData.Add("dificulty", 				   4);
			twilightCupData.Add("energyLvl", 				   3);
			twilightCupData.Add("BombLvl", 					   1);
			twilightCupData.Add("MultiballLvl", 			   1);
			twilightCupData.Add("ExtensionsLvl", 			   1);
			EncryptedPlayerPrefs.SetInt("matchLevel", 		  10);
		break;

		case 3:
			twilightCupData.Add("character", 				 feyfey);
			twilightCupData.Add("stage", 					 garden);
			twilightCupData.Add("dificulty", 				   5);
			twilightCupData.Add("energyLvl", 				   2);
			twilightCupData.Add("BombLvl", 					   1);
			twilightCupData.Add("MultiballLvl", 			   3);
			twilightCupData.Add("ExtensionsLvl", 			   1);
			EncryptedPlayerPrefs.SetInt("matchLevel", 		  11);
		break;

		// Final match against slay in the castle, with difficulty 7 and every level at 2.
		case 4:
			twilightCupData.Add("character", 				 slay);
			twilightCupData.Add("stage", 					 castle);
			twilightCupData.Add("dificulty", 				   7);
			twilightCupData.Add("energyLvl", 				   2);
			twilightCupData.Add("BombLvl", 					   2);
			twilightCupData.Add("MultiballLvl", 			   2);
			twilightCupData.Add("ExtensionsLvl", 			   2);
			EncryptedPlayerPrefs.SetInt("matchLevel", 		  12);
		break;
		}

		return twilightCupData;
	}

	/// <summary>
	/// QLabs cup, selected by the key "q", matchLevel 13–16, which is 12 plus the match number.
	/// Difficulty runs 5, 6, 6, 8.
	/// </summary>
	private static Hashtable QLabsData ()
	{
		qLabsCupData = new Hashtable();

		switch (currentMatch) {
		case 1:
			qLabsCupData.Add("character", 					 mrtee);
			qLabsCupData.Add("stage", 						 gym);
			qLabsCupData.Add("dificulty", 				   	   5);
			qLabsCupData.Add("energyLvl", 				   	   3);
			qLabsCupData.Add("BombLvl", 				   	   1);
			qLabsCupData.Add("MultiballLvl", 			   	   1);
			qLabsCupData.Add("ExtensionsLvl", 				   1);
			EncryptedPlayerPrefs.SetInt("matchLevel", 		  13);
		break;

		case 2:
			qLabsCupData.Add("character", 				      yu);
			qLabsCupData.Add("stage", 					 	  dojo);
			qLabsCupData.Add("dificulty", 				   	   6);
			qLabsCupData.Add("energyLvl", 				   	   2);
			qLabsCupData.Add("BombLvl", 				   	   2);
			qLabsCupData.Add("MultiballLvl", 			   	   1);
			qLabsCupData.Add("ExtensionsLvl", 			   	   1);
			EncryptedPlayerPrefs.SetInt("matchLevel", 		  14);
		break;

		case 3:
			qLabsCupData.Add("character", 				      slay);
			qLabsCupData.Add("stage", 					 	  castle);
			qLabsCupData.Add("dificulty", 				   	   6);
			qLabsCupData.Add("energyLvl", 				   	   2);
			qLabsCupData.Add("BombLvl", 				   	   2);
			qLabsCupData.Add("MultiballLvl", 			   	   2);
			qLabsCupData.Add("ExtensionsLvl", 			   	   2);
			EncryptedPlayerPrefs.SetInt("matchLevel", 		  15);
		break;

		// The last match sets BombLvl and ExtensionsLvl to 3 but energyLvl to 1.
		case 4:
			qLabsCupData.Add("character", 				      drq);
			qLabsCupData.Add("stage", 					 	  lab);
			qLabsCupData.Add("dificulty", 				   	   8);
			qLabsCupData.Add("energyLvl", 				   	   1);
			qLabsCupData.Add("BombLvl", 				   	   3);
			qLabsCupData.Add("MultiballLvl", 			   	   2);
			qLabsCupData.Add("ExtensionsLvl", 			   	   3);
			EncryptedPlayerPrefs.SetInt("matchLevel", 		  16);
		break;
		}

		return qLabsCupData;
	}

	/// <summary>
	/// Singularity cup, matchLevel 17–20, which is 16 plus the match number. Across the five
	/// builders, matchLevel is the cup's position in the sequence vintage, pandarean, twilight, q,
	/// singularity, times 4, plus the match number.
	/// </summary>
	private static Hashtable SingularityData ()
	{
		singularityCupData = new Hashtable();

		switch (currentMatch) {
		case 1:
			singularityCupData.Add("character", 				feyfey);
			singularityCupData.Add("stage", 					garden);
			singularityCupData.Add("dificulty", 				  7);
			singularityCupData.Add("energyLvl", 				  2);
			singularityCupData.Add("BombLvl", 					  1);
			singularityCupData.Add("MultiballLvl", 				  3);
			singularityCupData.Add("ExtensionsLvl", 			  1);
			EncryptedPlayerPrefs.SetInt("matchLevel", 			 17);
		break;

		case 2:
			singularityCupData.Add("character", 				slay);
			singularityCupData.Add("stage", 					castle);
			singularityCupData.Add("dificulty", 				  7);
			singularityCupData.Add("energyLvl", 				  2);
			singularityCupData.Add("BombLvl", 					  2);
			singularityCupData.Add("MultiballLvl", 				  2);
			singularityCupData.Add("ExtensionsLvl", 			  2);
			EncryptedPlayerPrefs.SetInt("matchLevel", 			 18);
		break;

		case 3:
			singularityCupData.Add("character", 				drq);
			singularityCupData.Add("stage", 					lab);
			singularityCupData.Add("dificulty", 				  8);
			singularityCupData.Add("energyLvl", 				  1);
			singularityCupData.Add("BombLvl", 					  3);
			singularityCupData.Add("MultiballLvl", 				  2);
			singularityCupData.Add("ExtensionsLvl", 			  3);
			EncryptedPlayerPrefs.SetInt("matchLevel", 			 19);
		break;

		// Final match against hal, with difficulty 10 and every level at 3, the highest values in
		// any cup table. The stage here is lab, set directly rather than through StageData, which
		// maps hal to labhal.
		case 4:
			singularityCupData.Add("character", 				hal);
			singularityCupData.Add("stage", 					lab);
			singularityCupData.Add("dificulty", 				  10);
			singularityCupData.Add("energyLvl", 				  3);
			singularityCupData.Add("BombLvl", 					  3);
			singularityCupData.Add("MultiballLvl", 				  3);
			singularityCupData.Add("ExtensionsLvl", 			  3);
			EncryptedPlayerPrefs.SetInt("matchLevel", 			 20);
		break;
		}

		return singularityCupData;
	}
	#region get/set

	/// <summary>
	/// Stores the name as given, with no check against the character constants. An unknown name
	/// only shows up later as an empty table from ReturnCharacterData.
	/// </summary>
	public static void SetCharacterName (string newCharacterName)
	{
		characterName   =  newCharacterName;
	}

	/// <summary>
	/// No range check; ReturnPaddleData sends any index outside 0–12 to its default.
	/// </summary>
	public static void SetPaddle (int newPaddle)
	{
		paddle   		   =  newPaddle;
	}

	/// <summary>
	/// Must be one of the ReturnCupData case keys ("mrtee", "pandarean", "q", "singularity",
	/// "twilight") for cup data to be produced.
	/// </summary>
	public static void SetCurrentCup (string newCurrentCup)
	{
		currentCup   	   =  newCurrentCup;
	}

	/// <summary>
	/// Cup builders recognise only 1–4; other values yield empty tables and no matchLevel write.
	/// </summary>
	public static void SetCurrentMatch (int newCurrentMatch)
	{
		currentMatch   	   =  newCurrentMatch;
	}

	/// <summary>
	/// Maps a character name to a stage identifier using only the argument, not the stored
	/// characterName. An unmatched name, including null, returns string.Empty.
	/// </summary>
	public static string StageData (string character)
	{
		string stage = string.Empty;

		switch (character) {
		case mrtee:
			stage = gym;
			break;

		case feyfey:
			stage = garden;
		break;

		case slay:
			stage = castle;
		break;

		case drq:
			stage = lab;
		break;

		// yoko and ken both map to rio, so both return "alley".
		case yoko:
			stage = rio;
		break;

		case yu:
			stage = dojo;
		break;

		// labhal is returned only here; no cup table uses it.
		case hal:
			stage = labhal;
		break;

		case ken:
			stage = rio;
		break;
		}

		return stage;
	}	
	#endregion
}
