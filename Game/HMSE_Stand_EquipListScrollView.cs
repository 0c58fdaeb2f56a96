/*
 * HSetEquipInfo groups the sprites and price label of one equipment entry. The scroll view keeps a
 * list of these, with its offset and drag camera. OnDestroy empties the list and drops the
 * reference.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class HSetEquipInfo
{
	public UISprite	EquipSprite	= null;
	public UISprite SelSprite = null;
	public UISprite CoinGemSprite = null;
	public UILabel	CoinGemLabel = null;
}

public class HMSE_Stand_EquipListScrollView : MonoBehaviour
{
	public List<HSetEquipInfo>	EquipInfoList = null;
	public UISprite	MSEDCCoinGemSprite = null;
	public UILabel	MSEDCValueLabel = null;
	public GameObject	Offset = null;
	public UIDraggableCamera	DraggCam = null;

	void Start ()
	{

	}
	
	void Update ()
	{
		
	}

	void OnDestroy ()
	{
		EquipInfoList.Clear ();
		EquipInfoList = null;
	}
}
