using GameCommon;
using UnityEngine;

public class DRankingInitCount : MonoBehaviour 
{
    public UILabel pLabel;

    private int[] DayIntValue = new int[] {0, 1, 2, 3, 4, 5, 6};
	// Use this for initialization
	void Start () 
    {
        Debug.Log(Mng.I.nNextRunDateTime);
        // Whole days until the next reset, at 86400 seconds per day.
        long day = Mng.I.nNextRunDateTime / 86400;

        // DayIntValue holds 0 to 6, so only 0 to 6 days give an index; the label shows 7 minus
        // that value.
        pLabel.text = (7 - DayIntValue[day]) + HConfigMng.I.EtcTextList[67];
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
}
