/*
 * Shows the best score: this run's score plus one percent per player level, or the stored
 * adventure score when that is higher.
 */
using UnityEngine;

public class DMaxScoreNumLabel : MonoBehaviour
{

    private UILabel pLabel;
    private int nScore = 1234567;

    void Awake()
    {
        pLabel = GetComponent<UILabel>();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        float PerLevel = Mng.I.MeUserInfo.nLevel * 0.01f;

        int NowScore = DObjectCtrlMng.I.m_nScore;

        // Level 5 and a score of 1000 give 50 bonus points, for 1050; any fraction is truncated by
        // the int cast.
        float AddLevelpoint = NowScore * PerLevel;
        nScore = NowScore + (int)AddLevelpoint;

        if (nScore < Mng.I.MeUserInfo.UserTable.adventurescore)
        {
            nScore = Mng.I.MeUserInfo.UserTable.adventurescore;
        }

        int LoopCount = nScore.ToString().Length;
        // For four digits the loop builds ",000,0": one zero per digit, so nothing is padded, and
        // a comma between zeros turns on group separators, giving "1,050".
        for (int i = 0; i < LoopCount; ++i)
        {
            sb.Insert(0, "0");

            if (i % 3 == 0)
            {
                sb.Insert(0, ",");
            }
            
        }

        pLabel.text = nScore.ToString(sb.ToString());
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
   
    }

}
