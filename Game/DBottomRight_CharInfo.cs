/*
 * Fills the experience and level labels for the current character. In single-player mode, Start
 * reads JGameDataMng and caps shown experience at the next-level threshold unless a level-up
 * happened. The static UpdateInformation reads the CharacterDic entry instead, with no capping.
 * Both show "Max" at level 20. The labels are static, so UpdateInformation relies on an earlier
 * Start to have assigned them, and the last instance to start owns them.
 */
using UnityEngine;

public class DBottomRight_CharInfo : MonoBehaviour 
{
	public static UILabel ExpLabel;
	private static UILabel LevelLabel;
	
	// Use this for initialization
	void Start () 
	{
		ExpLabel = transform.FindChild("ExpLabel").GetComponent<UILabel>();
		LevelLabel = transform.FindChild("LevelLabel").GetComponent<UILabel>();
		
		if(Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_SINGLE)
		{
			// Rounds down to the hundred, e.g. 1234 becomes 1200, which is the CharacterDic key.
			int CharacterNumInfo = (Mng.I.MeUserInfo.UserTable.character / 100) * 100;
			string CharacterNumString = CharacterNumInfo.ToString();
			string CharacterNumBegin = CharacterNumString.Substring(1,1);
			
			if(JGameDataMng.I.LevelUp == false)
			{
				int TempCurExp = JGameDataMng.I.CurLevelExp;

				// Clamps overflow for display, e.g. 130 against a threshold of 100 shows "100 /
				// 100".
				if(TempCurExp > JGameDataMng.I.CurLevelNextExp)
				{
					TempCurExp = JGameDataMng.I.CurLevelNextExp;
				}
				
				// A level above 20 matches neither branch, so ExpLabel keeps its previous text.
				if(Mng.I.MeUserInfo.UserTable.CharacterDic[(short)CharacterNumInfo].level < 20)
				{
					ExpLabel.text = TempCurExp + " / " + JGameDataMng.I.CurLevelNextExp;
				}
				else if(Mng.I.MeUserInfo.UserTable.CharacterDic[(short)CharacterNumInfo].level == 20)
				{
					ExpLabel.text = "Max";
				}
				
				LevelLabel.text = JGameDataMng.I.level.ToString();
			}
			else if(JGameDataMng.I.LevelUp == true)
			{
				ExpLabel.text = JGameDataMng.I.CurLevelExp + " / " + JGameDataMng.I.CurLevelNextExp;
				LevelLabel.text = JGameDataMng.I.level.ToString();
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public static void UpdateInformation()
	{
		int CharacterNumInfo = (Mng.I.MeUserInfo.UserTable.character / 100) * 100;
		string CharacterNumString = CharacterNumInfo.ToString();
		string CharacterNumBegin = CharacterNumString.Substring(1,1);
		
		// The level is read from the dictionary entry here, not from JGameDataMng.level as Start
		// does.
		if(Mng.I.MeUserInfo.UserTable.CharacterDic[(short)CharacterNumInfo].level < 20)
		{
			ExpLabel.text = Mng.I.MeUserInfo.UserTable.CharacterDic[(short)CharacterNumInfo].exp + " / " + 
				Mng.I.MeUserInfo.UserTable.CharacterDic[(short)CharacterNumInfo].nextexp;
		}
		else if(Mng.I.MeUserInfo.UserTable.CharacterDic[(short)CharacterNumInfo].level == 20)
		{
			ExpLabel.text = "Max";
		}
		
		LevelLabel.text = Mng.I.MeUserInfo.UserTable.CharacterDic[(short)CharacterNumInfo].level.ToString();
	}
}
