/*
 * Shows the online match's grading breakdown, read from the NetworkGrading component on GameState.
 * Once startCounting is called, it counts the total points up on screen. When the count reaches
 * its target, it starts the XP bar fill.
 */
using UnityEngine;

public class OnlineGradingUI : MonoBehaviour {

    public UILabel LabelPuntosOppRank;
    public UILabel LabelPuntosScore;
    public UILabel LabelPuntosGadget;
    public UILabel LabelPuntosEnergy;

    public UILabel LabelPuntosTotal;
    public UILabel LabelRanking;

    public XpBarOnline barraXP;

    public float speedText;

    private bool isIncreasing;
    private int targetTotal = 0;
    private int currentTotal = 0;
    private float currentValue = 0f;

    private NetworkGrading netGrading;

	
    void Start()
    {
        netGrading = GameObject.Find("GameState").GetComponent<NetworkGrading>();

        LabelPuntosOppRank.text = netGrading.getPointByResult().ToString();
        // The ratios are fractions, and the int cast truncates, so 0.456 shows as 45%.
        LabelPuntosScore.text = ((int)(netGrading.PotRatio * 100)).ToString() + "%";
        LabelPuntosGadget.text = ((int)(netGrading.GadgetRatio * 100)).ToString() + "%";
        LabelPuntosEnergy.text = ((int)(netGrading.EnergyRatio * 100)).ToString() + "%";

        LabelRanking.text = EncryptedPlayerPrefs.GetInt("playerranking").ToString();
    }
		
	void Update () {
	
	}

    void FixedUpdate()
    {
        if (isIncreasing)
        {            
            // Each physics step adds targetTotal × fixedDeltaTime × speedText, so the full count
            // takes 1/speedText seconds. For example, 500 points at speedText 0.5 with 0.02 s
            // steps adds 5 per step and takes 2 seconds. The clamp makes the last step land
            // exactly on the target, so the equality check below fires. A target of zero finishes
            // on the first step.
            currentValue = Mathf.Clamp(currentValue + (targetTotal * Time.fixedDeltaTime * speedText), 0, targetTotal);
            currentTotal = (int)currentValue;
            LabelPuntosTotal.text = currentTotal.ToString();
            
            if (currentTotal == targetTotal)
            {
                isIncreasing = false;
                barraXP.BeginFill();

            }
        }
    }

    public void startCounting()
    {
        isIncreasing = true;
        targetTotal = netGrading.getTotalPointsEarned();



    }
}
