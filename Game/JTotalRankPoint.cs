/*
 * Counts the rank-point total up or down on screen. Start shows the current total and records the
 * target, which is the current total plus the points gained. StartRankCount looks up the label
 * named "GetPointLabel" and runs RankPointCount every 0.015 seconds. Each tick moves the total one
 * step toward the target and the gained-points label one step toward zero.
 */
using UnityEngine;

public class JTotalRankPoint : MonoBehaviour {

	// Use this for initialization

    public UILabel label;

    private int CurRankPoint;
    private int TotalRankPoint;
    private JRankPoint RankPoint;

    private int GetRankPoint;

	void Start () 
    {
        label = this.GetComponent<UILabel>();

        CurRankPoint = JGameDataMng.I.GetCurTotalRankPoint;
        TotalRankPoint = JGameDataMng.I.GetCurTotalRankPoint + JGameDataMng.I.GetRankPoint;
        label.text = CurRankPoint.ToString();

        GetRankPoint = JGameDataMng.I.GetRankPoint;
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// StartRankCount must be called from outside before anything animates. An object named
    /// "GetPointLabel" with a JRankPoint must exist for that call.
    /// </summary>
    public void StartRankCount()
    {
        if (RankPoint == null)
        {
            RankPoint = GameObject.Find("GetPointLabel").GetComponent<JRankPoint>();
        }
        InvokeRepeating("RankPointCount", 0.0f, 0.015f);
    }

    /// <summary>
    /// For example, current 100 with 3 gained gives a target of 103. The ticks show 101, 102 and
    /// 103 while the gained label shows 2, 1 and 0, and then the repeat is cancelled. With 0
    /// gained, the first tick jumps to the target and stops.
    /// </summary>
    void RankPointCount()
    {
        if (JGameDataMng.I.GetRankPoint > 0)
        {
            CurRankPoint++;
            GetRankPoint--;
        }

        if (JGameDataMng.I.GetRankPoint < 0)
        {
            CurRankPoint--;
            GetRankPoint++;

        }
              
        
        if (CurRankPoint == TotalRankPoint)
        {
            CurRankPoint = TotalRankPoint;
            // CancelInvoke() with no arguments stops every invoke on this behaviour.
            CancelInvoke();
        }
        if (JGameDataMng.I.GetRankPoint == 0)
        {
            CurRankPoint = TotalRankPoint;
            CancelInvoke();
        }


        label.text = CurRankPoint.ToString();

        RankPoint.PointLabel.text = GetRankPoint.ToString();
    }
}
