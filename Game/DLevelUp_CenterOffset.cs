/*
 * Fills the level-up popup with the character's level, localized name and sprite, all read once in
 * Start.
 */
using UnityEngine;

public class DLevelUp_CenterOffset : MonoBehaviour
{
	UILabel LevelNumLabel;
	UILabel CharNameLabel;
	UISprite CharSprite;
	
	// Use this for initialization
	void Start () 
	{
		LevelNumLabel = transform.FindChild("LevelNumLabel").GetComponent<UILabel>();
		CharNameLabel = transform.FindChild("CharNameLabel").GetComponent<UILabel>();
		CharSprite = transform.FindChild("CharSprite").GetComponent<UISprite>();
		
		// Rounded to the hundred to form the CharacterDic key, e.g. 1234 gives 1200.
		short CharacterNumInfo = (short)(Mng.I.MeUserInfo.UserTable.character / 100 * 100);
		
		string CharacterNumString = CharacterNumInfo.ToString();
		// Takes the second digit, e.g. "1200" gives "2", which is the name index used below.
		string CharacterNumBegin = CharacterNumString.Substring(1,1);
		
		LevelNumLabel.text = Mng.I.MeUserInfo.UserTable.CharacterDic[CharacterNumInfo].level.ToString();
		CharNameLabel.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTER,System.Convert.ToInt32(CharacterNumBegin));
		// The sprite uses the full, unrounded character number.
		CharSprite.spriteName = HEtcMng.I.CalcCharSpriteName(Mng.I.MeUserInfo.UserTable.character.ToString());
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
