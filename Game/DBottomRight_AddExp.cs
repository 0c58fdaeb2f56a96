using UnityEngine;

public class DBottomRight_AddExp : MonoBehaviour 
{
	UILabel ExpLabel;
	
	// Use this for initialization
	void Start () 
	{
		ExpLabel = GetComponent<UILabel>();
		
		if(Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_SINGLE)
		{
			ExpLabel.text = "+" + JGameDataMng.I.GetExp.ToString();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
