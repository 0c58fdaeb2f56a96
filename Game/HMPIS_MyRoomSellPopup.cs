/*
 * Holds the sell popup's sprites, labels and the PItem_Data being sold; HMPIS_ConfirmBtn reads
 * Data.num and Data.slot from it.
 */
using GameCommon;
using UnityEngine;

public class HMPIS_MyRoomSellPopup : MonoBehaviour
{
	public UISprite AccImageSprite = null;
	public UISprite ItemImageSprite = null;
	public UISprite SkillImageSprite = null;
	public UILabel NameLabel = null;
	public UISprite GemSprite = null;
	public UISprite CoinSprite = null;
	public UILabel PriceLabel = null;
	public PItem_Data Data = null;

	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
}
