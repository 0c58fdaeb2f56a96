using UnityEngine;

/// <summary>
/// [HBR1_BattleReady1ScrollView]
/// 대전준비 화면 스크롤뷰 
/// </summary>
public class HBR1_BattleReady1ScrollView : MonoBehaviour 
{	
	/// <summary>
	/// Both labels are assigned in the Inspector. This script sets no text.
	/// </summary>
	public UILabel	RankMyRankingLabel;
	public UILabel	RankResetTimeLabel;

	// Use this for initialization
	void Start() 
	{

	}

	// Update is called once per frame
	void Update() 
	{

	}
}
