using UnityEngine;

public class DCoinLabel : MonoBehaviour 
{
	UILabel CoinLabel;
	
	// Use this for initialization
	void Start () 
	{
		CoinLabel = GetComponent<UILabel>();
		
		// Both modes show the same coin value; in any other mode the label keeps its text from the
		// prefab.
		if(Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_SINGLE)
		{
			CoinLabel.text = JGameDataMng.I.GetCoin.ToString();
		}
		else if(Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_USERBATTLE)
		{
			CoinLabel.text = JGameDataMng.I.GetCoin.ToString();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
