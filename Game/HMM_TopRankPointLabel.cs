using UnityEngine;

/// <summary>
/// Score label; it is only refreshed by the char-info update message, not by the user-info one.
/// </summary>
public class HMM_TopRankPointLabel : MonoBehaviour {
	public UILabel PointLabel;

	int nPointTemp;

	// Use this for initialization
	void Start () {
		nPointTemp = Mng.I.MeUserInfo.UserTable.score;
		PointLabel.text = nPointTemp.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Compares with the cached score so the label text is only written when the score changed.
	/// </summary>
	void OnUpdateCharInfoMessage() {
		if(nPointTemp != Mng.I.MeUserInfo.UserTable.score) {
			nPointTemp = Mng.I.MeUserInfo.UserTable.score;
			
			PointLabel.text = nPointTemp.ToString();
		}
	}
}
