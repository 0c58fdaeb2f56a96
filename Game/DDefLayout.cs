/*
 * Shows the current character's defence value and, in single-player mode, its rise over
 * JGameDataMng.DefPoint. When the value did not rise, the increase label and up arrow are hidden.
 * Everything runs once in Start.
 */
using UnityEngine;

public class DDefLayout : MonoBehaviour 
{
	UILabel		DefNumLabel;
	UILabel		DefAddNumLabel;

	GameObject	UpArrowSprite;
	
	// Use this for initialization
	void Start ()
	{
		DefNumLabel = transform.FindChild("UpNumLabel").GetComponent<UILabel>();
		DefAddNumLabel = transform.FindChild("AddNumLabel").GetComponent<UILabel>();
		UpArrowSprite = transform.FindChild("Uparrow").gameObject;
		
		// Integer division strips the last two digits for the dictionary key, e.g. 1350 gives
		// 1300.
		short CharacterNumInfo = (short)(Mng.I.MeUserInfo.UserTable.character / 100 * 100);
		int AddDef = 0;
		
		if(Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_SINGLE)
		{
			
			AddDef = (Mng.I.MeUserInfo.UserTable.CharacterDic[CharacterNumInfo].attributes.defence - 
			          JGameDataMng.I.DefPoint);
		}
		
		
		DefNumLabel.text = (Mng.I.MeUserInfo.UserTable.CharacterDic[CharacterNumInfo].attributes.defence).ToString();
		
		// A zero or negative difference, and every non-single-player game, lands in the hiding
		// branch.
		if(AddDef > 0)
		{
			DefAddNumLabel.text = (AddDef).ToString();
		}
		else
		{
			DefAddNumLabel.enabled = false;
			UpArrowSprite.SetActiveRecursively(false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
