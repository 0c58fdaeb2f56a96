using UnityEngine;

/// <summary>
/// Shows the rank points gained this match; JTotalRankPoint later counts this label down while the
/// total climbs.
/// </summary>
public class JRankPoint : MonoBehaviour {

    public UILabel PointLabel;	

	void Start () 
    {
        PointLabel = this.GetComponent<UILabel>();
        PointLabel.text = JGameDataMng.I.GetRankPoint.ToString();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
