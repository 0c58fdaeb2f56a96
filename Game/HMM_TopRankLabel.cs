using UnityEngine;

public class HMM_TopRankLabel : MonoBehaviour {
	public UILabel RankLabel;
	public UILabel RankordinalLabel;

	// Use this for initialization
	void Start () {
		// Fills the labels at start; the same method is also the handler for the user-info update
		// message.
		OnUpdateUserInfoMessage();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnUpdateUserInfoMessage() {
		RankLabel.text = Mng.I.MeUserInfo.UserTable.ranking.ToString();

		RankordinalLabel.text = Mng.I.SetRankOrdinal(Mng.I.MeUserInfo.UserTable.ranking);
	}
}
