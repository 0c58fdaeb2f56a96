/*
 * Keeps a label showing the localized name of the room's map, fetching the text in Start and again
 * only on frames where the shared map number differs from the cached one.
 */
using UnityEngine;

public class HUW_MapLabel : MonoBehaviour 
{
	public int nMapNameNum;
	private UILabel MapNameLabel;

	// Use this for initialization
	void Start () 
	{		
		MapNameLabel = transform.GetComponent<UILabel>();
		nMapNameNum = Mng.I.MeUserInfo.cRoomInfo.nMapNum;					
		MapNameLabel.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MAP, nMapNameNum);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( nMapNameNum != Mng.I.MeUserInfo.cRoomInfo.nMapNum)
		{
			MapNameLabel.text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MAP, Mng.I.MeUserInfo.cRoomInfo.nMapNum);		
			nMapNameNum =  Mng.I.MeUserInfo.cRoomInfo.nMapNum; 
		}	
	}
}
