/*
 * Spins the survival roulette for one coin. CheckWinner spends the coin and rolls for a 25% chance
 * of a reward. It then passes an outcome code to the SurvivalRoulette two levels up the hierarchy.
 */
using UnityEngine;

public class RouletteButton : MonoBehaviour {

    private const int extraBall = 0;
    private const int big = 1;
    private const int shrink = 2;
    private const int frenzy = 3;
    private const int noReward = -1;

    private SurvivalRoulette roulette;
    private PuntosSurvival puntosSurvival;

    private float rewardResult;
    private float randomResult;


    void Start()
    {
        roulette = transform.parent.parent.GetComponent<SurvivalRoulette>();
        puntosSurvival = GameObject.Find("GameState").GetComponent<PuntosSurvival>();
    }

    public void CheckWinner()
    {
        randomResult = Random.value;
        puntosSurvival.DecreaseCoins();
        puntosSurvival.ShowCoinAmount();
        // Random.value lies in [0,1], so values from 0.75 up win, which is a quarter of the range.
        if (randomResult >= 0.75)
        {
            SelectReward();
        }
        else
        {
            SelectNoReward();
        }        
    }


    void SelectReward()
    {
        // A fresh roll splits the rewards into equal quarters, so 0.6 gives shrink. The last range
        // includes 1.0, which Random.value can return.
        rewardResult = Random.value;
        if (rewardResult < 0.25f)
        {
            roulette.StopRoulette(extraBall);
        }
        if (rewardResult >= 0.25f&& rewardResult < 0.50f)
        {
            roulette.StopRoulette(big);
        }
        if (rewardResult >= 0.50f && rewardResult < 0.75f)
        {
            roulette.StopRoulette(shrink);
        }
        if (rewardResult >= 0.75f && rewardResult <= 1.0f)
        {
            roulette.StopRoulette(frenzy);
        }

    }

    void SelectNoReward()
    {
        roulette.StopRoulette(noReward);
    }
}
