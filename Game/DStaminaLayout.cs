/*
 * Shows the current character's stamina value and, in single-player mode, its rise over
 * JGameDataMng.StaminaPoint. The increase label and up arrow are hidden when nothing was gained.
 * It runs once in Start.
 */
using UnityEngine;

public class DStaminaLayout : MonoBehaviour 
{
	UILabel		StaminaNumLabel;
	UILabel		StaminaAddNumLabel;

	GameObject	UpArrowSprite;
	
	// Use this for initialization
	void Start ()
	{
		StaminaNumLabel = transform.FindChild("UpNumLabel").GetComponent<UILabel>();
		StaminaAddNumLabel = transform.FindChild("AddNumLabel").GetComponent<UILabel>();
		UpArrowSprite = transform.FindChild("Uparrow").gameObject;
		
		// Integer division keeps only the hundreds, e.g. 1199 gives 1100, matching the
		// CharacterDic key.
		short CharacterNumInfo = (short)(Mng.I.MeUserInfo.UserTable.character / 100 * 100);
		int AddSta = 0;
		
		if(Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_SINGLE)
		{
			AddSta = (Mng.I.MeUserInfo.UserTable.CharacterDic[CharacterNumInfo].attributes.stamina - 
			          JGameDataMng.I.StaminaPoint);
		}
		
		StaminaNumLabel.text = (Mng.I.MeUserInfo.UserTable.CharacterDic[CharacterNumInfo].attributes.stamina).ToString();
		
		// A non-positive difference, or any non-single-player mode, hides the increase display.
		if(AddSta > 0)
		{
			StaminaAddNumLabel.text = (AddSta).ToString();
		}
		else
		{
			StaminaAddNumLabel.enabled = false;
			UpArrowSprite.SetActiveRecursively(false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
