/*
 * Grades a finished match: on each enable it turns stats from the GameState's PuntosScript into
 * five ratings from 1 to 5, averages them into a letter on Final, and reports Google Play
 * achievements. The bar graph fills row by row. GraphActive plays the "FadeTime" event on as many
 * Advantage squares as the rating allows. Each count method then receives a square's count as a
 * string and starts the next row once that count reaches the current row's rating. Start loads the
 * achievement flags and the stored beststudent tally, and OnDisable writes the tally back.
 */
using UnityEngine;

public class GradeGraph : MonoBehaviour
{
	private PuntosScript Score;

	public GameObject Ad1;

	public GameObject Ad2;

	public GameObject Ad3;

	public GameObject Ad4;

	public GameObject Ad5;

	public GameObject Po1;

	public GameObject Po2;

	public GameObject Po3;

	public GameObject Po4;

	public GameObject Po5;

	public GameObject Sp1;

	public GameObject Sp2;

	public GameObject Sp3;

	public GameObject Sp4;

	public GameObject Sp5;

	public GameObject Ra1;

	public GameObject Ra2;

	public GameObject Ra3;

	public GameObject Ra4;

	public GameObject Ra5;

	public GameObject Bo1;

	public GameObject Bo2;

	public GameObject Bo3;

	public GameObject Bo4;

	public GameObject Bo5;

	public GameObject Grade;

	public AudioClip toc;

	public UILabel Final;

	/// <summary>
	/// Each rating is 1 to 5 and is recomputed on every OnEnable.
	/// </summary>
	private int PlayerAdvantage = 1;

	private int PlayerPowers = 1;

	private int PlayerSpin = 1;

	private int PlayerRally = 1;

	private int PlayerBonus = 1;

	private GameCenterConnection gamecenterconnection;

	private GooglePlayAchievments gpAchievements;

	/// <summary>
	/// Filled from Google Play in Start, so an achievement already completed is not reported again.
	/// </summary>
	private bool Uploadedspinmagic;

	private bool Uploadedpowerfrenzy;

	private bool Uploadedbeststudent;

	/// <summary>
	/// Running count of A+ grades, persisted under the "beststudent" key.
	/// </summary>
	private int beststudent;

	private void Start()
	{
		CheckAchievementCompletion();
	}

	private void OnDisable()
	{
		EncryptedPlayerPrefs.SetInt("beststudent", beststudent);
	}

	private void OnEnable()
	{
		// Score must be found before the loaders run, and CalcularScoreFinal must come last
		// because it averages all five ratings.
		Score = GameObject.Find("GameState").GetComponent<PuntosScript>();
		PlayerAdvantage = cargarAdvantage();
		PlayerRally = cargarRally();
		PlayerPowers = cargarPowers();
		PlayerBonus = cargarBonus();
		PlayerSpin = cargarSpin();
		CalcularScoreFinal();
	}

	private void GraphActive()
	{
		if (PlayerAdvantage >= 1)
		{
			iTweenEvent.GetEvent(Ad1, "FadeTime").Play();
		}
		if (PlayerAdvantage >= 2)
		{
			iTweenEvent.GetEvent(Ad2, "FadeTime").Play();
		}
		if (PlayerAdvantage >= 3)
		{
			iTweenEvent.GetEvent(Ad3, "FadeTime").Play();
		}
		if (PlayerAdvantage >= 4)
		{
			iTweenEvent.GetEvent(Ad4, "FadeTime").Play();
		}
		if (PlayerAdvantage >= 5)
		{
			iTweenEvent.GetEvent(Ad5, "FadeTime").Play();
		}
	}

	private void Adcount(string curCount)
	{
		// int.Parse throws on non-numeric text. With PlayerAdvantage 3, the counts "1" and "2" do
		// nothing and "3" starts the Powers row.
		if (int.Parse(curCount) >= PlayerAdvantage)
		{
			PowerGraph();
		}
	}

	private void PowerGraph()
	{
		if (PlayerPowers >= 1)
		{
			iTweenEvent.GetEvent(Po1, "FadeTime").Play();
		}
		if (PlayerPowers >= 2)
		{
			iTweenEvent.GetEvent(Po2, "FadeTime").Play();
		}
		if (PlayerPowers >= 3)
		{
			iTweenEvent.GetEvent(Po3, "FadeTime").Play();
		}
		if (PlayerPowers >= 4)
		{
			iTweenEvent.GetEvent(Po4, "FadeTime").Play();
		}
		if (PlayerPowers >= 5)
		{
			iTweenEvent.GetEvent(Po5, "FadeTime").Play();
		}
	}

	private void Pocount(string curCount)
	{
		if (int.Parse(curCount) >= PlayerPowers)
		{
			SpinGraph();
		}
	}

	private void SpinGraph()
	{
		if (PlayerSpin >= 1)
		{
			iTweenEvent.GetEvent(Sp1, "FadeTime").Play();
		}
		if (PlayerSpin >= 2)
		{
			iTweenEvent.GetEvent(Sp2, "FadeTime").Play();
		}
		if (PlayerSpin >= 3)
		{
			iTweenEvent.GetEvent(Sp3, "FadeTime").Play();
		}
		if (PlayerSpin >= 4)
		{
			iTweenEvent.GetEvent(Sp4, "FadeTime").Play();
		}
		if (PlayerSpin >= 5)
		{
			iTweenEvent.GetEvent(Sp5, "FadeTime").Play();
		}
	}

	private void Spcount(string curCount)
	{
		if (int.Parse(curCount) >= PlayerSpin)
		{
			RallyGraph();
		}
	}

	private void RallyGraph()
	{
		if (PlayerRally >= 1)
		{
			iTweenEvent.GetEvent(Ra1, "FadeTime").Play();
		}
		if (PlayerRally >= 2)
		{
			iTweenEvent.GetEvent(Ra2, "FadeTime").Play();
		}
		if (PlayerRally >= 3)
		{
			iTweenEvent.GetEvent(Ra3, "FadeTime").Play();
		}
		if (PlayerRally >= 4)
		{
			iTweenEvent.GetEvent(Ra4, "FadeTime").Play();
		}
		if (PlayerRally >= 5)
		{
			iTweenEvent.GetEvent(Ra5, "FadeTime").Play();
		}
	}

	private void Racount(string curCount)
	{
		if (int.Parse(curCount) >= PlayerRally)
		{
			BonusGraph();
		}
	}

	private void BonusGraph()
	{
		if (PlayerBonus >= 1)
		{
			iTweenEvent.GetEvent(Bo1, "FadeTime").Play();
		}
		if (PlayerBonus >= 2)
		{
			iTweenEvent.GetEvent(Bo2, "FadeTime").Play();
		}
		if (PlayerBonus >= 3)
		{
			iTweenEvent.GetEvent(Bo3, "FadeTime").Play();
		}
		if (PlayerBonus >= 4)
		{
			iTweenEvent.GetEvent(Bo4, "FadeTime").Play();
		}
		if (PlayerBonus >= 5)
		{
			iTweenEvent.GetEvent(Bo5, "FadeTime").Play();
		}
	}

	private void Bocount(string curCount)
	{
		if (int.Parse(curCount) >= PlayerBonus)
		{
		}
	}

	private int cargarAdvantage()
	{
		// Point lead of the player: a lead of 2 or less gives 1, 3 gives 2, 4 gives 3, 5 gives 4
		// and 6 or more gives 5; for example, 7 to 2 is a lead of 5 and gives 4.
		int num = Score.GetPuntosJugador() - Score.GetPuntosOponente();
		return (num <= 2) ? 1 : ((num == 3) ? 2 : ((num == 4) ? 3 : ((num == 5) ? 4 : 5)));
	}

	private int cargarRally()
	{
		int num = Score.ObtenerMaxRally();
		// Longest rally: 10 or less gives 1, 11 to 15 gives 2, 16 to 20 gives 3, 21 to 24 gives 4
		// and 25 or more gives 5.
		return (num <= 10) ? 1 : ((num <= 15) ? 2 : ((num <= 20) ? 3 : ((num < 25) ? 4 : 5)));
	}

	private int cargarPowers()
	{
		float num = Score.markerHitsAverage();
		// Bands are 0.2 wide, so an average of 0.65 gives 4.
		return (num >= 0.8f) ? 5 : ((num >= 0.6f) ? 4 : ((num >= 0.4f) ? 3 : ((num >= 0.2f) ? 2 : 1)));
	}

	private int cargarBonus()
	{
		int num = Score.BonusCount();
		// Bonus bands: 7 to 14 gives 2, 15 to 19 gives 3, 20 to 24 gives 4 and 25 or more gives 5.
		return (num >= 25) ? 5 : ((num >= 20) ? 4 : ((num >= 15) ? 3 : ((num >= 7) ? 2 : 1)));
	}

	private int cargarSpin()
	{
		float num = Score.obtenerSpinAcum();
		// Reaching the top band also reports spinmagic and stores its local flag, unless Google
		// Play already shows it complete.
		if (num >= 80f)
		{
			if (!Uploadedspinmagic)
			{
				ReportAchievementAndroid("spinmagic");
				EncryptedPlayerPrefs.SetInt("spinmagic", 1);
			}
			return 5;
		}
		return (num >= 60f) ? 4 : ((num >= 40f) ? 3 : ((num >= 20f) ? 2 : 1));
	}

	private void CalcularScoreFinal()
	{
		// The sum of the ints is divided as an int before it becomes a float. Ratings 5,4,4,4,3
		// sum to 20 and give 4 (A+), while 4,4,4,4,3 sum to 19 and give 3 (A).
		float num = (PlayerAdvantage + PlayerBonus + PlayerPowers + PlayerRally + PlayerSpin) / 5;
		if (num >= 4f)
		{
			Final.text = "A+";
			beststudent++;
			// The report is sent only while the tally is 20 or less and Google Play does not show
			// the achievement as complete.
			if (beststudent <= 20 && !Uploadedbeststudent)
			{
				ReportAchievementAndroid("beststudent");
			}
		}
		else if (num >= 3f)
		{
			Final.text = "A";
		}
		else if (num >= 2f)
		{
			Final.text = "B+";
		}
		else if (num >= 1f)
		{
			Final.text = "B";
		}
		else
		{
			Final.text = "C+";
		}
		int targetMarkersHitted = GameObject.Find("PowerMarker").GetComponent<MarkerPower>().targetMarkersHitted;
		int targetMarkersCreated = GameObject.Find("PowerMarker").GetComponent<MarkerPower>().targetMarkersCreated;
		// Equal counts mean every created marker was hit, which also holds when both are zero.
		if (!Uploadedpowerfrenzy && targetMarkersHitted == targetMarkersCreated)
		{
			ReportAchievementAndroid("powerfrenzy");
			EncryptedPlayerPrefs.SetInt("powerfrenzy", 1);
		}
	}

	private void ReportAchievementAndroid(string achievementName)
	{
		// Reporting is skipped while gpAchievements is unset, as on the first OnEnable, which
		// Unity runs before Start.
		if ((bool)gpAchievements)
		{
			gpAchievements.ReportAchievement(achievementName);
		}
	}

	private void CheckAchievementCompletion()
	{
		gpAchievements = GameObject.Find("GooglePlay").GetComponent<GooglePlayAchievments>();
		Uploadedspinmagic = gpAchievements.CheckAchievementCompletionProgress("spinmagic");
		Uploadedpowerfrenzy = gpAchievements.CheckAchievementCompletionProgress("powerfrenzy");
		Uploadedbeststudent = gpAchievements.CheckAchievementCompletionProgress("beststudent");
		beststudent = EncryptedPlayerPrefs.GetInt("beststudent");
	}
}
