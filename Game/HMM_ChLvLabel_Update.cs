/*
 * Shows the level of the player's current character in the UILabel on the same object. The level
 * is read once in Start from CharacterDic, keyed by the character number rounded down to a
 * hundred.
 */
using UnityEngine;
using GameCommon;
public class HMM_ChLvLabel_Update : MonoBehaviour {
    public int nCharacterNum;
    public byte nLv;

    public UILabel Label;

	void Start () {

        Label = transform.GetComponent<UILabel>();

        UpdateCharNum(Mng.I.MeUserInfo.UserTable.character);
	}
	
	void Update () {
	}
    void UpdateLevelLabel(short nCharNum)
    {
    }
    void UpdateCharNum(short nCharNum)
    {
        // For example, 305 becomes 300 through integer division.
        short nAniCharNum = (short)(nCharNum / 100 * 100);
        nLv = Mng.I.MeUserInfo.UserTable.CharacterDic[nAniCharNum].level;
        Label.text = nLv.ToString();
    }
}
