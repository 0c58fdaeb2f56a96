/*
 * Shows the sprite named "map" plus the room's map number, so map 3 uses "map3", and swaps it only
 * when that shared number changes.
 */
using UnityEngine;

public class HUW_MapSprite : MonoBehaviour 
{
	private int nMapNum;
	private UISprite MapSprite;
	
	// Use this for initialization
	void Start () 
	{
		nMapNum = Mng.I.MeUserInfo.cRoomInfo.nMapNum;
		MapSprite = transform.GetComponent<UISprite>();

		MapSprite.spriteName = "map"+nMapNum;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( nMapNum != Mng.I.MeUserInfo.cRoomInfo.nMapNum )
		{
			MapSprite.spriteName = "map"+Mng.I.MeUserInfo.cRoomInfo.nMapNum;		
			nMapNum =  Mng.I.MeUserInfo.cRoomInfo.nMapNum; 
		}	
	}
}
