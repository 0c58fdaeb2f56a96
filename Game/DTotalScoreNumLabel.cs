/*
 * Shows this run's score with group separators, using a format string that is built up one digit
 * at a time.
 */
using UnityEngine;

public class DTotalScoreNumLabel : MonoBehaviour {

    private UILabel pLabel;
    private int nScore = 1234567;
	
    private void Awake()
    {
        pLabel = GetComponent<UILabel>();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        nScore = DObjectCtrlMng.I.m_nScore;
        int LoopCount = nScore.ToString().Length;
        // For 12345 the loop builds "0,000,0": five zeros, so nothing is padded, and the inner
        // comma turns on grouping, giving "12,345".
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
    void Update() {

    }

}
