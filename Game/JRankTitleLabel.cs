/*
 * Chooses the rank title text by whether the entry at RankDataPos matches CurRanking: 44 when it
 * matches, and 45 when it does not.
 */
using UnityEngine;

public class JRankTitleLabel : MonoBehaviour {

	// Use this for initialization
    HSetLabel Title;
	void Start () 
    {
        Title = this.GetComponent<HSetLabel>();

        if (JGameDataMng.I.RankData[JGameDataMng.I.RankDataPos].ranking != JGameDataMng.I.CurRanking)
        {
            Title.nTextNum = 45;
        }
        else if (JGameDataMng.I.RankData[JGameDataMng.I.RankDataPos].ranking == JGameDataMng.I.CurRanking)
        {
            Title.nTextNum = 44;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        
	}
}
