/*
 * Inventory item button. On click, if it holds item data, it opens the item popup with the use
 * button shown, the release button hidden and its images turned off. It then records this item and
 * the object's name as the selected inventory entry in HMainMenuSceneMng.
 */
using UnityEngine;

public class HME_ItemSlotBtn : MonoBehaviour
{
	public GameCommon.PItem_Data ItemData;
	public UIDragCamera	DragCam;
	public UISprite		ItemSprite;
	public UISprite		SkillSprite;
	public UILabel		SlotCntLabel;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	
	////////////////////////////////////////////////////////////////////////////////////////////
	/// callback function
	////////////////////////////////////////////////////////////////////////////////////////////
	private void OnClick()
	{
		// An empty slot opens nothing and changes no selection.
		if (null == ItemData)
			return;
		
		GameObject PopupObject = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HMPII_MyRoomItemPopup", -1, string.Empty, string.Empty);
		
		HMPII_MyRoomItemPopup CreateLabelScript = PopupObject.GetComponent<HMPII_MyRoomItemPopup>(); 
		CreateLabelScript.HMPII_ItemUsingBtnGam.SetActiveRecursively(true);
		CreateLabelScript.HMPII_ItemReleaseBtnGam.SetActiveRecursively(false);
		
		CreateLabelScript.EquipImageSprite.enabled = false;
		CreateLabelScript.ItemImageSprite.enabled = false;
		CreateLabelScript.SkillImageSprite.enabled = false;

		// Registered after the popup exists, tagged E_H_INVEN as an inventory selection.
		HMainMenuSceneMng.I.SetSelItemSlotInfo(this.ItemData, this.transform.name, E_H_INVEN_SLOT.E_H_INVEN);
	}
}
