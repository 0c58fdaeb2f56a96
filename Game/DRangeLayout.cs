/*
 * Shows the current character's range value and, in single-player mode, its rise over
 * JGameDataMng.RangePoint. If there is no positive difference, the increase label and up arrow are
 * hidden instead. It runs once in Start.
 */
using UnityEngine;

public class DRangeLayout : MonoBehaviour 
{
	UILabel		RangeNumLabel;
	UILabel		RangeAddNumLabel;

	GameObject	UpArrowSprite;
	
	// Use this for initialization
	void Start ()
	{
		RangeNumLabel = transform.FindChild("UpNumLabel").GetComponent<UILabel>();
		RangeAddNumLabel = transform.FindChild("AddNumLabel").GetComponent<UILabel>();
		UpArrowSprite = transform.FindChild("Uparrow").gameObject;
		
		// Rounds the character number down to the hundred for the dictionary key, e.g. 1402 gives
		// 1400.
		short CharacterNumInfo = (short)(Mng.I.MeUserInfo.UserTable.character / 100 * 100);
		int AddRange = 0;
		
		if(Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_SINGLE)
		{
			AddRange = (Mng.I.MeUserInfo.UserTable.CharacterDic[CharacterNumInfo].attributes.range - 
			            JGameDataMng.I.RangePoint);
		}

		RangeNumLabel.text = Mng.I.MeUserInfo.UserTable.CharacterDic[CharacterNumInfo].attributes.range.ToString();
		
		// Other game modes keep AddRange at 0 and so always hide the increase.
		if(AddRange > 0)
		{
			RangeAddNumLabel.text = (AddRange).ToString();
		}
		else
		{
			RangeAddNumLabel.enabled = false;
			UpArrowSprite.SetActiveRecursively(false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
