/*
 * Shows the player's current character: its name from the skin table and a sprite name worked out
 * from the character id.
 */
using UnityEngine;

public class DCharInfo : MonoBehaviour 
{
    public UILabel CharName;
    public UISprite CharSprite;

	void Start () 
    {
        short CharNum = Mng.I.MeUserInfo.UserTable.character;
        CharName.text = Mng.I.MeUserInfo.UserTable.SkinDic[Mng.I.MeUserInfo.UserTable.character].name;
        CharSprite.spriteName = HEtcMng.I.CalcCharSpriteName(CharNum.ToString());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
