/*
 * Shows the current character's attack value and, in single-player mode, how far it rose above
 * JGameDataMng.AttPoint. When there is no rise, the increase label and arrow are hidden. All of
 * this runs once in Start.
 */
using UnityEngine;

public class DAttLayout : MonoBehaviour 
{
	UILabel		AttNumLabel;
	UILabel		AttAddNumLabel;

	GameObject	UpArrowSprite;
	
	// Use this for initialization
	void Start ()
	{
		AttNumLabel = transform.FindChild("UpNumLabel").GetComponent<UILabel>();
		AttAddNumLabel = transform.FindChild("AddNumLabel").GetComponent<UILabel>();
		UpArrowSprite = transform.FindChild("Uparrow").gameObject;
		
		// Integer division drops the last two digits to form the CharacterDic key, e.g. 1234 / 100
		// * 100 = 1200.
		short CharacterNumInfo = (short)(Mng.I.MeUserInfo.UserTable.character / 100 * 100);
		int AddAtt = 0;
		
		if(Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_SINGLE)
		{
			AddAtt = (Mng.I.MeUserInfo.UserTable.CharacterDic[CharacterNumInfo].attributes.attack - 
			          JGameDataMng.I.AttPoint);
		}
		
		AttNumLabel.text = (Mng.I.MeUserInfo.UserTable.CharacterDic[CharacterNumInfo].attributes.attack).ToString();
		
		// Outside single-player mode AddAtt stays 0, so this always takes the hiding branch.
		if(AddAtt > 0)
		{
			AttAddNumLabel.text = (AddAtt).ToString();
		}
		else
		{
			AttAddNumLabel.enabled = false;
			UpArrowSprite.SetActiveRecursively(false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
