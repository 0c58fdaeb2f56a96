using UnityEngine;

public class DTopRankLevelLabel : MonoBehaviour {
	public UILabel pLabel;

	// Use this for initialization
	void Start () {
		// The character number is normalised with CalcBaseCharNum before lookup, and the level is
		// also stored in DTakeItem.nCharLevel for later screens.
		short nChar = HEtcMng.I.CalcBaseCharNum(Mng.I.MeUserInfo.UserTable.character.ToString());	// 캐릭터 번호
		short sLevel = Mng.I.MeUserInfo.UserTable.CharacterDic [nChar].level;	
		DTakeItem.nCharLevel = sLevel;
		pLabel.text = sLevel.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
