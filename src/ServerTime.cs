using UnityEngine;
using System;
using System.Collections;
using System.Globalization;

/// <summary>
/// On "FacebookGO". Asks the game's server for its clock, so the weekly challenge does not depend
/// on the phone's date: at start and on every main menu load it hands the day, time and week of
/// the year to WeeklyChallenge. The server answers with its date and time as text, for example
/// "2015-03-02 10:15:30".
/// </summary>
public class ServerTime : MonoBehaviour {

	private int week;
	private bool weekObtained;

	void Start () {
		GetTimeFromServer();
	}

	void OnLevelWasLoaded () {
		// WeeklyChallenge checks the week on every main menu load, so the time is asked again.
		if (Application.loadedLevelName == "MainMenu") {
			GetTimeFromServer();
		}
	}

	void GetTimeFromServer () {
		// Without a connection nothing is asked, and the challenge waits for a time.
		if (TestConnection.TestInternetConnection()) {
			StartCoroutine("getTime");
		}
	}

	IEnumerator getTime () {
		string url = "http://www.game-studio.example/facebookServ/values/gettime.php";
		WWW www = new WWW(url);
		yield return www;
		DateTime serverDate;
		if (!string.IsNullOrEmpty(www.error)
			|| !DateTime.TryParse(www.text.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out serverDate)) {
			debugmostrar.mostrar("ServerTime - no time from the server");
			yield break;
		}

		week = WeekOfYear(serverDate);
		weekObtained = true;
		debugmostrar.mostrar("ServerTime - " + serverDate.DayOfWeek + " " + serverDate.ToString("HH:mm:ss") + ", week " + week);
		// The day goes as its English name ("Monday"), which WeeklyChallenge lowercases.
		GetComponent<WeeklyChallenge>().SetCurrentTime(serverDate.DayOfWeek.ToString(), serverDate.Hour, serverDate.Minute, serverDate.Second, week);
	}

	/// <summary>
	/// ISO weeks: they start on Monday, as the challenge does; the first week is the one with the
	/// year's first Thursday, so a year has 52 or 53 weeks and the days around New Year share one.
	/// </summary>
	int WeekOfYear (DateTime date) {
		return ISOWeek.GetWeekOfYear(date);
	}

	/// <summary>
	/// The server's week; the phone's own week until the server has answered.
	/// </summary>
	public int GetWeek () {
		if (!weekObtained) {
			return WeekOfYear(DateTime.Now);
		}
		return week;
	}
}
