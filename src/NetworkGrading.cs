/*
 * Works out the ranking points a player earns at the end of an online match and adds them to the
 * ranking stored in encrypted prefs. Start loads both players' rankings and the PuntosScript score
 * source. During play, the report methods add up gadget uses and energy spent by each side.
 * ReportWin or ReportDefeat then picks a result bonus from how the two rankings compare, splits
 * three pots by the player's share of score, gadgets and energy, logs the parts, and saves the new
 * ranking.
 */
using UnityEngine;

public class NetworkGrading : MonoBehaviour {
    /// <summary>
    /// Result bonuses, chosen by how the opponent's ranking compares with the player's.
    /// </summary>
    static int HIGH_RANK_WIN     = 2000;
    static int NORMAL_RANK_WIN   = 1000;
    static int LOW_RANK_WIN      = 500;
    static int DEFEAT_VS_HIGH_RANK   = 250;
    static int DEFEAT_VS_NORMAL_RANK = 0;
    static int DEFEAT_VS_LOW_RANK    = 0;
    /// <summary>
    /// Maximum points from each pot. The player gets a fraction equal to their share of that
    /// quantity.
    /// </summary>
    static int POINTS_POT        = 1000;
    static int GADGET_POT        = 500;
    static int ENERGY_POT        = 500;




    PuntosScript Puntos;
    /// <summary>
    /// Both rankings are read once in Start, and every report is based on these values.
    /// </summary>
    int PlayerRankingPoints;
    int OpponentRankingPoints;
    int PointsByResult=0;
    int PointsByScore=0;
    int PointsByGadget=0;
    int PointsByEnergy=0;
    /// <summary>
    /// These ratios start at 1, but calculatePot overwrites all three before they are logged.
    /// </summary>
    float potRatio = 1;
    float gadgetRatio = 1;
    float energyRatio = 1;
    float playerGadgets = 0;
    float opponentGadgets = 0;
    float playerEnergyUsed = 0;
    float opponentEnergyUsed = 0;
	

	void Start () {
	    PlayerRankingPoints = EncryptedPlayerPrefs.GetInt("playerranking");
	    OpponentRankingPoints = EncryptedPlayerPrefs.GetInt("opponentranking");
        Puntos = gameObject.GetComponent("PuntosScript") as PuntosScript;	
	}
	
	// Update is called once per frame
	void Update () {

    }
   
    //map player's points to rool of the ranking
    public void ReportWin()
    {
        //ranking reward
        if (OpponentRankingPoints >= PlayerRankingPoints * 2)
        {
            // Opponent ranked at least twice the player. For example, player 1000 and opponent
            // 2000 gives 2000 >= 2000, so the bonus is 2000.
            PointsByResult = HIGH_RANK_WIN;
        }
        else if (OpponentRankingPoints <= PlayerRankingPoints / 2)
        {
            // PlayerRankingPoints / 2 is integer division. With player 999 the limit is 499, so an
            // opponent at 499 takes this branch.
            PointsByResult = LOW_RANK_WIN;
        }
        else
        {
            PointsByResult = NORMAL_RANK_WIN;
        }

        //report
        print("RANKING PREVIO: " + PlayerRankingPoints);

        // Must run before getTotalPointsEarned so the pot parts are current.
        calculatePot();

        print("PUNTOS: Score=" + PointsByScore + "(" + potRatio +")" +
            " Gadgets=" + PointsByGadget + "(" + gadgetRatio + ")" +
           " Energy=" + PointsByEnergy + "(" + energyRatio + ")" +
            " Bonus=" + PointsByResult + ""
            );
        print("PUNTOS TOTALES EN LA PARTIDA: " + getTotalPointsEarned());

        saveRankingPoints();
        print("RANKING FINAL: " + EncryptedPlayerPrefs.GetInt("playerranking", 0));
    }
    /// <summary>
    /// Uses the same ranking thresholds as ReportWin. Only a loss against a much higher-ranked
    /// opponent gives a nonzero bonus, 250.
    /// </summary>
    public void ReportDefeat()
    {
        //ranking reward
        if (OpponentRankingPoints >= PlayerRankingPoints * 2)
        {
            PointsByResult = DEFEAT_VS_HIGH_RANK;
        }
        else if (OpponentRankingPoints <= PlayerRankingPoints / 2)
        {
            PointsByResult = DEFEAT_VS_LOW_RANK;
        }
        else
        {
            PointsByResult = DEFEAT_VS_NORMAL_RANK;
        }

        //report
        print("RANKING PREVIO: " + PlayerRankingPoints);

        calculatePot();

        print("PUNTOS: Score=" + PointsByScore + "(" + potRatio + ")" +
           " Gadgets=" + PointsByGadget + "(" + gadgetRatio + ")" +
          " Energy=" + PointsByEnergy + "(" + energyRatio + ")" +
           " Bonus=" + PointsByResult + ""
           );
        print("PUNTOS TOTALES EN LA PARTIDA: " + getTotalPointsEarned());

        saveRankingPoints();
        print("RANKING FINAL: " + EncryptedPlayerPrefs.GetInt("playerranking", 0));
    }
    void calculatePot()
    {
        // Score share example: 21 points to 9 gives total 30, potRatio 0.7, and PointsByScore 700.
        float totalPoints = Puntos.GetPuntosJugador() + Puntos.GetPuntosOponente();
        float playerPoints = Puntos.GetPuntosJugador();

        //porcentaje de puntos
        potRatio = Puntos.GetPuntosJugador() / totalPoints;
        PointsByScore = (int)(POINTS_POT * potRatio);
        
        //gadget bonus
        if (playerGadgets > 0 || opponentGadgets > 0)
        {
            // Example: 3 player gadgets against 1 gives ratio 0.75 and 375 points. If neither side
            // used a gadget, both ratio and points are 0.
            gadgetRatio = playerGadgets / (playerGadgets + opponentGadgets);
            PointsByGadget = (int)(GADGET_POT * gadgetRatio);
        }
        else
        {
            gadgetRatio = 0;
            PointsByGadget = 0;
        }

        //energy bonus
        if (playerEnergyUsed > 0 || opponentEnergyUsed > 0)
        {
            // Computed the same way as gadgets, but over energy totals that can be fractional.
            energyRatio = playerEnergyUsed / (playerEnergyUsed + opponentEnergyUsed);
            PointsByEnergy = (int)(ENERGY_POT * energyRatio);
        }
        else
        {
            energyRatio = 0;
            PointsByEnergy = 0;
        }

    }
    void saveRankingPoints()
    {
        // Writes the ranking loaded at Start plus this match's total, with 0 as the lower limit.
        // Calling a report twice therefore overwrites the saved value instead of adding to it
        // again.
        EncryptedPlayerPrefs.SetInt("playerranking", Mathf.Clamp(PlayerRankingPoints + getTotalPointsEarned(), 0, int.MaxValue));
    }

    public int getPointByScore()
    {
        return PointsByScore;
    }
    public int getPointByResult()
    {
        return PointsByResult;
    }
    public int getPointByGadgets()
    {
        return PointsByGadget;
    }
    public int getPointsByEnergy()
    {
        return PointsByEnergy;
    }
    /// <summary>
    /// The bonus plus the three pot parts, as left by the last calculatePot.
    /// </summary>
    public int getTotalPointsEarned()
    {
        return PointsByResult + PointsByScore + PointsByGadget + PointsByEnergy;
    }
    public float PotRatio
    {
        get { return potRatio; }
    }
    public float EnergyRatio
    {
        get { return energyRatio; }
    }
    public float GadgetRatio
    {
        get { return gadgetRatio; }
    }


   //registro de otros eventos
    public void reportGadgetUseByPlayer()
    {
        // Counts uses only. Every use weighs the same in the gadget ratio.
        playerGadgets ++;
        print("player Gadget: " + playerGadgets);
    }
    public void reportGadgetUseByOpponent()
    {
        opponentGadgets ++;
        print("Oppnent Gadget: " + opponentGadgets);
    }

    public void reportEnergyUseByPlayer(float energy)
    {
        // Energy adds up over the whole match, since nothing here resets it.
        playerEnergyUsed += energy;
    }
    public void reportEnergyUseByOpponent(float energy)
    {
        opponentEnergyUsed += energy;
    }

}
