using UnityEngine;

/// <summary>
/// View holder for the equipment buy popup; fields are set by whoever creates it.
/// </summary>
public class HMPEP_MyRoomShopEquipBuyPopup : MonoBehaviour {

	public	int nEquipNum;

	public UISprite	HMPISP_ItemCoinSprite;		//아이템	코인종류
	public UISprite	HMPISP_ItemImageSprite;		//장비, 스킬, 악세 이미지	
	public UILabel	HMPISP_ItemNameLabel;		//장비, 스킬, 악세	이름
	public UILabel	HMPISP_ItemPriceLabel;		//아이템 가격
	public UILabel	HMPISP_ItemInfoLabel;		//장비, 스킬, 악세 설명
	public UILabel	HMPISP_ItemStatLabel;		//장비, 스킬, 악세 능력치
	public UILabel	DCLabel;		//장비, 스킬, 악세 한정 할인

	/// <summary>
	/// Parent for a character preview shown with the item.
	/// </summary>
	public GameObject CharOffset;

	// Use this for initialization
	//===============================================
	void Start () {
	
	}
	
	// Update is called once per frame
	//===============================================
	void Update () {
	
	}
}
