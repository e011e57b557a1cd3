using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;
using Facebook.Unity;

public class WeeklyChallenge : MonoBehaviour {

    //Cambiar estos valores en caso de querer agregar nuevos challenges
    private int CHALLENGE_DURATION = 7;//dias

    private enum dayOfWeek
    {
        mon = 1,
        tue = 2,
        wed = 3,
        thu = 4,
        fri = 5,
        sat = 6,
        sun = 7
    };

    //Challenges
    private enum challengeType
    {
        friendScore,
        aiScore, //puede customizarse score para ganar hits, multiplier max para ganar, granadas utilizadas, kills de boss levels, etc
        topHits,
        topMultiplier,
        senseiLevel
    };
    private int prizeFirst;
    private int prizeSecond;
    private int prizeThird;
    private int aiFirstPlaceScore;
    private int aiSecondPlaceScore;
    private int aiThirdPlaceScore;
    private int aiFourthPlaceScore;
    private int defaultFirstPlaceScore;
    private int defaultSecondPlaceScore;
    private int defaultThirdPlaceScore;
    private int defaultFourthPlaceScore;
    //Remaining Time
    private int remainingDays;
    private int remainingHours;
    private int remainingMinutes;
    private int remainingSeconds;
    private int hours;
    private int minutes;
    private int seconds;
    private int week;
    private float timerSeconds;
    private int currentDay;
    private int currentChallenge;
    private string currDayString;
    private bool canChallengeBeReset;
    private bool canUpdateTime;
    private bool aiScoresSet;
    private bool timeObtained;
    private bool activateUpdateForTimeAndScores;
    private SurvivalUI survivalUI;
    private ServerTime serverTime;

    private FacebookLeaderboard facebookLeaderboard;

    void Awake()
    {
        facebookLeaderboard = gameObject.GetComponent<FacebookLeaderboard>();
    }

    // Use this for initialization
    void Start () {

        // Prizes are 25, 10 and 5 coins for first, second and third place.
        SetCoinPrizes(25, 10, 5);
    }

    void OnLevelWasLoaded()
    {
        if (Application.loadedLevelName == "MainMenu")
        {
            activateUpdateForTimeAndScores = true;
            timeObtained = false;

            canUpdateTime = false;
            Debug.Log("Cargado MainMenu, bool activateUpdateForTimeAndScores en true para revisar que se hayan cargado los datos");
        }
    }
	
	// Update is called once per frame
	void Update () {
	
        if (canUpdateTime)
        {
            Debug.Log("WeeklyChallenge - Actualizando tiempo restante");
            UpdateRemainingTime();
        }

        // Wait until both DefaultAiScores and SetCurrentTime have run after MainMenu loads. The
        // flag is then cleared so the payout check runs once per menu load.
        if (activateUpdateForTimeAndScores && aiScoresSet && timeObtained)
        {
            Debug.Log("Tiempo y Scores existentes. Llenando datos y haciendo validaciones");
            // GetDate must run before SetAiScores: CheckWeek may recompute the ai*PlaceScore
            // fields passed on the next line.
            GetDate();
            facebookLeaderboard.SetAiScores(aiFirstPlaceScore, aiSecondPlaceScore, aiThirdPlaceScore, aiFourthPlaceScore);
            facebookLeaderboard.ShowTopTenFacebook();
            activateUpdateForTimeAndScores = false;
        }
    }

    void GetDate()
    {
        // Expects an English day name. Anything else leaves currentDay at 0, which gives 7
        // remaining days.
        TransformDays(currDayString.ToLower());

        CheckRemainingDays(currentDay);

        CheckWeek(week);
    }

    //Al escribir un dia inferior a la fecha actual de PC, activará lógica en el primer "if" de CheckRemainingDays()
    void DummyDate(int type)
    {
        int server = 1;
        int client = 1;

        if (type == 1)
        {
            server = 1; //int fecha del server (referirse a struct)
            client = 2; //int fecha del cliente (referirse a struct) //DateTime.Now para obtener la fecha del cliente
        }
        else if (type == 2)
        {
            server = 52; //int fecha del server (referirse a struct)
            client = 1; //int fecha del cliente (referirse a struct) //DateTime.Now para obtener la fecha del cliente
        }
        else if (type == 3)
        {
            server = 1;
            client = 3;
        }

        server = EncryptedPlayerPrefs.GetInt("fbscoreWeek", 1);
        int weekDifferential = client - server;
        Debug.Log("Revisando semana - actual: " + client + "; almacenada: " + server);
        Debug.Log("Revisando semana - diferencial de semanas " + weekDifferential);

        //Revisamos diferencial entre fecha de servidor y fecha de celular
        if (client > server) //Posibles, incluso en su mayoría, ser la siguiente semana de la semana del reto. Sí se requiere entregar premios
        {
            Debug.Log("Revisando semana - semana actual > semana almacenada");

            //Caso 1) Es la semana siguiente del challenge pasado, por lo cual se entregan premios
            if (weekDifferential == 1)
            {
                Debug.Log("Revisando semana - estamos en la semana siguiente del reto pasado. Entregamos premios");
                FinishChallenge();

                Debug.Log("Revisando semana - incrementando multiplicador");
                WeekCounter(1);

                Debug.Log("Revisando semana - guardamos semana actual, garantiza que no haya repeticiones");
                EncryptedPlayerPrefs.SetInt("fbscoreWeek", client);
            }
            //Caso 2) Han pasado 2 semanas o más desde el challenge pasado, por lo cual NO se entregan premios
            else if (weekDifferential > 1)
            {
                Debug.Log("Revisando semana - estamos dos o mas semanas despues del reto pasado. No entregamos premios");

                RestartChallengeValues();

                Debug.Log("Revisando semana - incrementando multiplicador");
                WeekCounter(1);

                Debug.Log("Revisando semana - guardamos semana actual, garantiza que no haya repeticiones");
                EncryptedPlayerPrefs.SetInt("fbscoreWeek", client);
            }
        }
        //Mayor controlar NO entrega de premios, separar en 2 condiciones y agregar validación de semanas 52 y 53 a 1
        else if (client < server)
        {
            Debug.Log("Revisando semana - semana actual < semana almacenada");

            //Caso 3) Ha pasado otro año y vuelve a empezar, caso simple de semana 52 a semana 1. El más apegado a la estructura actual de expresiones booleanas
            if (server == 52 && client == 1 || server == 53 && client == 1)
            {
                Debug.Log("Revisando semana - ultima semana, es decir 52-1 o 53-1. Se entregan premios");
                FinishChallenge();

                Debug.Log("Revisando semana - incrementando multiplicador");
                WeekCounter(1);

                Debug.Log("Revisando semana - guardamos semana actual, garantiza que no haya repeticiones");
                EncryptedPlayerPrefs.SetInt("fbscoreWeek", client);
            }
            //Caso 4) Ha pasado otro año pero hace más de una semana, por lo cual no se le entregan premios al usuario
            else if (server == 52 && client > 1 || server == 53 && client > 1)
            {
                Debug.Log("Revisando semana - ultima semana, pero han pasado dos o mas. No se entregan premios");

                RestartChallengeValues();

                Debug.Log("Revisando semana - incrementando multiplicador");
                WeekCounter(1);

                Debug.Log("Revisando semana - guardamos semana actual, garantiza que no haya repeticiones");
                EncryptedPlayerPrefs.SetInt("fbscoreWeek", client);
            }
            //Caso 6) Ha pasado otro año desde una semana anterior a la 52, por lo cual no se entregan premios
            else
            {
                RestartChallengeValues();
                WeekCounter(1);
                EncryptedPlayerPrefs.SetInt("fbscoreWeek", client);
            }
        }
        //Caso 5) Han pasado 0 semanas (mismo día del mismo challenge)
        else if (client == server)
        {
            Debug.Log("Revisando semana - semana actual = semana almacenada");

            SetAiLeaderboardScore();
        }
    }

    void TransformDays(string day)
    {
        int temp = 0;
        switch (day)
        {
            case "sunday" :
                temp = (int)dayOfWeek.sun;
                break;
            case "monday":
                temp = (int)dayOfWeek.mon;
                break;
            case "tuesday":
                temp = (int)dayOfWeek.tue;
                break;
            case "wednesday":
                temp = (int)dayOfWeek.wed;
                break;
            case "thursday":
                temp = (int)dayOfWeek.thu;
                break;
            case "friday":
                temp = (int)dayOfWeek.fri;
                break;
            case "saturday":
                temp = (int)dayOfWeek.sat;
                break;
        }

        currentDay = temp;
    }

    void CheckRemainingDays(int day)
    {
        // Monday (1) leaves 6 days and Sunday (7) leaves 0. The clock below adds the hours left in
        // the current day.
        int remainingDays = CHALLENGE_DURATION - day;

        this.remainingDays = remainingDays;
        Debug.Log("CheckRemainingDays - quedan "+this.remainingDays+" dias...");
    }

    void CheckDate(int day, int hour)
    {
        CheckRemainingDays(day);

        if (day == 1 && canChallengeBeReset)
        {
            Debug.Log("Dia de vencimiento, revisando hora...");

            if (hour >= 0)
            {
                Debug.Log("Sobrepasa la hora de vencimiento, reiniciando challenge...");
                FinishChallenge();
            }
        }
        else if (day > 1 && canChallengeBeReset)
        {
            Debug.Log("Se ha activado el juego luevo del vencimiento, reiniciando challenge...");
            FinishChallenge();
        }
        
    }

    /// <summary>
    /// Este método se ejecuta cada vez el juego este activo, duerante el juego activo y el MainMenu activo
    /// Lo realmente importante son 
    /// Caso 1) Se realiza cada que el juego abre para verificar que no haya cruzado una semana al terminar Survival. Mientras el juego esté abierto estará en caso 2
    /// Caso 2) Cada que el MainMenu se carga (primera vuelta y al terminar casos de survival o cerrar ventanas de survival)
    /// </summary>
    void CheckWeek(int serverWeek)
    {
        // A missing stored week reads as 1, so a first run in week 1 takes the equal branch and
        // awards nothing, while a first run in week 2 pays out as if week 1 had been played.
        int server = EncryptedPlayerPrefs.GetInt("fbscoreWeek", 1);
        int client = serverWeek;
        int weekDifferential = client - server;
        Debug.Log("Revisando semana - actual: " + client + "; almacenada: " + server);
        Debug.Log("Revisando semana - diferencial de semanas " + weekDifferential);

        //Revisamos diferencial entre fecha de servidor y fecha de celular
        if (client > server) //Posibles, incluso en su mayoría, ser la siguiente semana de la semana del reto. Sí se requiere entregar premios
        {
            Debug.Log("Revisando semana - semana actual > semana almacenada");

            //Caso 1) Es la semana siguiente del challenge pasado, por lo cual se entregan premios
            if (weekDifferential == 1)
            {
                Debug.Log("Revisando semana - estamos en la semana siguiente del reto pasado. Entregamos premios");
                FinishChallenge();

                Debug.Log("Revisando semana - incrementando multiplicador");
                WeekCounter(1);

                Debug.Log("Revisando semana - guardamos semana actual, garantiza que no haya repeticiones");
                // The new week is stored after paying out, so reopening the game in the same week
                // lands in the equal branch and cannot pay twice.
                EncryptedPlayerPrefs.SetInt("fbscoreWeek", client);
            }
            //Caso 2) Han pasado 2 semanas o más desde el challenge pasado, por lo cual NO se entregan premios
            else if (weekDifferential > 1)
            {
                Debug.Log("Revisando semana - estamos dos o mas semanas despues del reto pasado. No entregamos premios");

                RestartChallengeValues();

                Debug.Log("Revisando semana - incrementando multiplicador");
                WeekCounter(1);

                Debug.Log("Revisando semana - guardamos semana actual, garantiza que no haya repeticiones");
                EncryptedPlayerPrefs.SetInt("fbscoreWeek", client);
            }
        }
        //Mayor controlar NO entrega de premios, separar en 2 condiciones y agregar validación de semanas 52 y 53 a 1
        else if (client < server)
        {
            Debug.Log("Revisando semana - semana actual < semana almacenada");

            //Caso 3) Ha pasado otro año y vuelve a empezar, caso simple de semana 52 a semana 1. El más apegado a la estructura actual de expresiones booleanas
            if (server == 52 && client == 1 || server == 53 && client == 1)
            {
                Debug.Log("Revisando semana - ultima semana, es decir 52-1 o 53-1. Se entregan premios");
                FinishChallenge();

                Debug.Log("Revisando semana - incrementando multiplicador");
                WeekCounter(1);

                Debug.Log("Revisando semana - guardamos semana actual, garantiza que no haya repeticiones");
                EncryptedPlayerPrefs.SetInt("fbscoreWeek", client);
            }
            //Caso 4) Ha pasado otro año pero hace más de una semana, por lo cual no se le entregan premios al usuario
            else if (server == 52 && client > 1 || server == 53 && client > 1)
            {
                Debug.Log("Revisando semana - ultima semana, pero han pasado dos o mas. No se entregan premios");

                RestartChallengeValues();

                Debug.Log("Revisando semana - incrementando multiplicador");
                WeekCounter(1);

                Debug.Log("Revisando semana - guardamos semana actual, garantiza que no haya repeticiones");
                EncryptedPlayerPrefs.SetInt("fbscoreWeek", client);
            }
            //Caso 6) Ha pasado otro año desde una semana anterior a la 52, por lo cual no se entregan premios
            else
            {
                RestartChallengeValues();
                WeekCounter(1);
                EncryptedPlayerPrefs.SetInt("fbscoreWeek", client);
            }
        }
        //Caso 5) Han pasado 0 semanas (mismo día del mismo challenge)
        else if (client == server)
        {
            Debug.Log("Revisando semana - semana actual = semana almacenada");

            SetAiLeaderboardScore();
        }
    }

    /// <summary>
    /// The order matters. SetPrize must read leaderboardPosition before RestartChallengeValues sets
    /// it to 1000, and DeliverChallengePrize must read weeklyChalengePrize before it is zeroed.
    /// </summary>
    void FinishChallenge()
    {
        SetPrize();
        DeliverChallengePrize();
        RestartChallengeValues();
    }

    /// <summary>
    /// This also recomputes the AI scores from the weeksCounter value as it stands now. Callers
    /// bump the counter with WeekCounter afterwards, so the new scores use the old count.
    /// </summary>
    void RestartChallengeValues()
    {
        SetAiLeaderboardScore();
        // 1000 is outside 1 to 3, so it means no placing. Both SetPrize and DeliverChallengePrize
        // then give nothing until the leaderboard writes a real position.
        EncryptedPlayerPrefs.SetInt("leaderboardPosition", 1000);
        EncryptedPlayerPrefs.SetInt("weeklyChalengePrize", 0);
        EncryptedPlayerPrefs.SetInt("fbscore", 0);
    }

    void DeliverChallengePrize()
    {
        // Here a missing position defaults to 5, which still falls outside the top three and pays
        // nothing.
        int currentPosition = EncryptedPlayerPrefs.GetInt("leaderboardPosition", 5);
        int prize = EncryptedPlayerPrefs.GetInt("weeklyChalengePrize", 0);
        int coins = EncryptedPlayerPrefs.GetInt("coins", 0);

        if (GameObject.Find("Flurry"))
        {
            GameObject.Find("Flurry").GetComponent<FlurryCenter>().SaveWeeklyChallengePosAnalytics(currentPosition.ToString());
        }

        Debug.Log("DeliverChallengePrize - posicion: " + currentPosition);

        // Only places 1 to 3 pay. The coin balance is read before the notifications and written
        // last, so the prize is added exactly once to the value read above.
        if (currentPosition >= 1 && currentPosition <= 3)
        {
            Debug.Log("DeliverChallengePrize - entre los tres primeros lugares, entregando...");
            EncryptedPlayerPrefs.SetInt("giftcoins", prize);
            ShowPrizeNotificacion(currentPosition);
            EncryptedPlayerPrefs.SetInt("coins", coins + prize);
        }
    }

    void ShowPrizeNotificacion(int position)
    {
        string title = string.Empty;
        string subTitle = string.Empty;
        if (position == 1)
        {
            title = "Surv_WeekFirstTitle";
            subTitle = "Surv_WeekFirst";
        }
        else if (position == 2)
        {
            title = "Surv_WeekSecondTitle";
            subTitle = "Surv_WeekSecond";
        }
        else if (position == 3)
        {
            title = "Surv_WeekThirdTitle";
            subTitle = "Surv_WeekThird";
        }

        // Positions outside 1 to 3 would pass empty keys, but the only caller filters for 1 to 3
        // first.
        GameObject.Find("MenuPrefs").GetComponent<WelcomeWindow>().ActivateRewardWindow(title, subTitle);
    }

    public void SetCurrentTime(string day, int hrs, int min, int sec, int wk)
    {
        hours = hrs;
        minutes = min;
        seconds = sec;
        week = wk;
        currDayString = day;
        CalculateRemainingTime(hours, minutes, seconds);
        timeObtained = true;
    }

    /// <summary>
    /// Example: at 10:15:30 this gives 30 s on the timer, 44 min and 13 h. Since minutes and seconds
    /// range 0 to 59, the timer always holds the current minute, so the checks below always borrow.
    /// </summary>
    void CalculateRemainingTime(int hours, int minutes, int seconds)
    {
        remainingSeconds = 60 - seconds;
        remainingMinutes = 60 - minutes;
        remainingHours = 24 - hours;

        timerSeconds = remainingSeconds;

        if (remainingSeconds > 0)
        {
            remainingMinutes--;
        }
        if (remainingMinutes < 60)
        {
            remainingHours--;
        }
    }

    /// <summary>
    /// Counts down one minute per 60 seconds of frame time. When the minutes underflow they borrow
    /// from the hours, and the hours borrow from the days.
    /// </summary>
    void UpdateRemainingTime()
    {
        if (timerSeconds > 0)
        {
            timerSeconds = timerSeconds - Time.deltaTime;
        }
        else if (timerSeconds <= 0)
        {
            remainingMinutes--;
            timerSeconds = 60;

            if (remainingMinutes < 0)
            {
                remainingMinutes = 59;
                remainingHours--;

                // On the last day, the hours clamp at 0 instead of borrowing. The check below then
                // stops the timer once minutes also reach 0.
                if (remainingHours < 0 && remainingDays > 0)
                {
                    remainingHours = 23;
                    remainingDays--;
                }
                else if (remainingHours < 0 && remainingDays == 0)
                {
                    remainingHours = 0;
                }
            }
            else if (remainingMinutes < 0 && remainingHours == 0 && remainingDays == 0)
            {
                remainingMinutes = 0;
            }

            // Reaching zero only stops the timer and changes the label. The payout itself happens
            // later, through CheckWeek on a MainMenu load.
            if (remainingDays == 0 && remainingHours == 0 && remainingMinutes == 0)
            {
                DeactivateChallengeTimer();
            }
            else if (FB.IsLoggedIn)
            {
                survivalUI.ChangeRemainingTimeLabel(remainingDays, remainingHours, remainingMinutes);
            }
        }
    }

    /// <summary>
    /// survivalUI is found here, so this method must run before Update ticks the clock, because
    /// UpdateRemainingTime uses survivalUI.
    /// </summary>
    public void ActivateChallengeTimer()
    {
        survivalUI = GameObject.Find("GameState").GetComponent<SurvivalUI>();

        if (remainingDays == 0 && remainingHours == 0 && remainingMinutes == 0)
        {
            DeactivateChallengeTimer();
        }
        else if (FB.IsLoggedIn && TestConnection.TestInternetConnection())
        {
            canUpdateTime = true;
            survivalUI.ChangeRemainingTimeLabel(remainingDays, remainingHours, remainingMinutes);
            gameObject.GetComponent<FacebookLeaderboard>().SetScores();
        }
        else if (!FB.IsLoggedIn && TestConnection.TestInternetConnection())
        {
            canUpdateTime = true;
            survivalUI.ChangeRemainingTimeLabel(remainingDays, remainingHours, remainingMinutes);
            gameObject.GetComponent<FacebookLeaderboard>().SetScores();
        }
        else
        {
            gameObject.GetComponent<FacebookLeaderboard>().SetOffline();
        }
    }

    void DeactivateChallengeTimer()
    {
        canUpdateTime = false;
        StartCoroutine(ChangeTimerMessage());
        //nuevo reto acaba de activarse
    }

    IEnumerator ChangeTimerMessage()
    {
        // The one-second delay runs before the label is re-localized, once the timer has stopped.
        yield return new WaitForSeconds(1.0f);
        survivalUI.LocalizeTimeLabel();
    }

    void SetPrize()
    {
        // Missing position defaults to 1000, giving a prize of 0.
        int currentPosition = EncryptedPlayerPrefs.GetInt("leaderboardPosition", 1000);
        int prize = 0;
        switch (currentPosition)
        {
            case 1:
                prize = prizeFirst;
                break;
            case 2:
                prize = prizeSecond;
                break;
            case 3:
                prize = prizeThird;
                break;
            default:
                prize = 0;
                break;
        }

        EncryptedPlayerPrefs.SetInt("weeklyChalengePrize", prize);
    }

    void SelectWeeklyChallenge()
    {
        Debug.Log("Seleccionando challenge");

        int weeksPassed = GetWeeksPassed();


    }

    void SetAiLeaderboardScore()
    {
        int weekMultiplier = 6;
        int week = 0;

        int weeksCounter = EncryptedPlayerPrefs.GetInt("weeksCounter", 0);
        week = weeksCounter;

        // A stored counter of 0 is treated as week 1 so the exponent below is never negative;
        // counters 0 and 1 both give multiplier 1.
        if (week == 0)
            week = 1;

        Debug.Log("SetAiLeaderboardScore - WeeksCounter: " + week);

        //Antes de 6th consecutive week, multiplier es simple incremental
        if (weeksCounter < 7)
        {
            // Math.Pow with base 6 grows fast: weeksCounter 1 gives 1, 3 gives 36, 6 gives 7776.
            // The cast to int keeps defaults times 7776 in range only for modest defaults; a
            // default above about 276,000 would overflow the int product.
            int multiplier = (int)System.Math.Pow(weekMultiplier, week - 1);

            Debug.Log("SetAiLeaderboardScore - week < 7, multiplier: " + multiplier);
            Debug.Log("SetAiLeaderboardScore - Scores previo a la aplicación de multiplicador semanal para Ai: " + aiFirstPlaceScore + " " + aiSecondPlaceScore + " " + aiThirdPlaceScore + " " + aiFourthPlaceScore);

            aiFirstPlaceScore = defaultFirstPlaceScore * multiplier;
            aiSecondPlaceScore = defaultSecondPlaceScore * multiplier;
            aiThirdPlaceScore = defaultThirdPlaceScore * multiplier;
            aiFourthPlaceScore = defaultFourthPlaceScore * multiplier;
        }
        //A partir de 7mo, se tienen que dar extremos altos y gente que pueda ser lvl 40
        else
        {
            Debug.Log("SetAiLeaderboardScore - week >= 7");

            // These fixed scores replace the scaled defaults outright, so defaults set through
            // DefaultAiScores no longer affect the AI rows from the seventh week on.
            aiFirstPlaceScore = 900000000; // corresponde a nivel 49
            aiSecondPlaceScore = 500000000; //corresponde a nivel 40
            aiThirdPlaceScore = 475000000;
            aiFourthPlaceScore = 380000000;
        }

        Debug.Log("SetAiLeaderboardScore - Scores luego de aplicación de multiplicador semanal para Ai: " + aiFirstPlaceScore + " " + aiSecondPlaceScore + " " + aiThirdPlaceScore + " " + aiFourthPlaceScore);
    }

    void SetCoinPrizes(int firstPlaceCoins, int secondPlaceCoins, int thirdPlaceCoins)
    {
        prizeFirst = firstPlaceCoins;
        prizeSecond = secondPlaceCoins;
        prizeThird = thirdPlaceCoins;
    }

    /// <summary>
    /// Places outside 1 to 3 return 0.
    /// </summary>
    public int GetPrizeValue(int place)
    {
        int prize = 0;
        switch (place)
        {
            case 1:
                prize = prizeFirst;
                break;
            case 2:
                prize = prizeSecond;
                break;
            case 3:
                prize = prizeThird;
                break;
        }
        return prize;
    }

    /// <summary>
    /// Setting aiScoresSet is one of the two conditions Update waits for before it checks the week.
    /// </summary>
    public void DefaultAiScores(int first, int second, int third, int fourth)
    {
        defaultFirstPlaceScore = first;
        defaultSecondPlaceScore = second;
        defaultThirdPlaceScore = third;
        defaultFourthPlaceScore = fourth;

        Debug.Log("DefaultScores para Ai: " + defaultFirstPlaceScore + " " + defaultSecondPlaceScore + " " + defaultThirdPlaceScore + " " + defaultFourthPlaceScore);
        aiScoresSet = true;
    }

    void SetChallenge()
    {
        if (currentChallenge == (int)challengeType.friendScore)
        {

        }
        else if (currentChallenge == (int)challengeType.aiScore)
        {

        }
        else if (currentChallenge == (int)challengeType.topHits)
        {

        }
        else if (currentChallenge == (int)challengeType.topMultiplier)
        {

        }
        else if (currentChallenge == (int)challengeType.senseiLevel)
        {

        }
    }

    /// <summary>
    /// This is the count of weeks that drives the AI score multiplier. It grows by one on every
    /// week change, whether the week paid a prize or not.
    /// </summary>
    void WeekCounter(int weeksToAdd)
    {
        int weeksCounter = EncryptedPlayerPrefs.GetInt("weeksCounter", 0);
        EncryptedPlayerPrefs.SetInt("weeksCounter", weeksCounter + weeksToAdd);
    }

    int GetWeeksPassed()
    {
        return EncryptedPlayerPrefs.GetInt("weeksCounter", 0);
    }
}
