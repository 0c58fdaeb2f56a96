/*
 * Equipment slot button that opens a new equipment popup on each click. The popup shows the use
 * button, hides the release button, and turns off the item and skill images.
 */
using UnityEngine;

public class HME_EquipSlotBtn : MonoBehaviour
{
	public UIDragCamera DragCam;
	public UISprite		EquipSprite;
	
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
		GameObject PopupObject = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HMPII_MyRoomEquipPopup", -1, string.Empty, string.Empty);
		
		HMPII_MyRoomEquipPopup CreateLabelScript = PopupObject.GetComponent<HMPII_MyRoomEquipPopup>(); 
		// The use button and the release button are mutually exclusive here; only the use button
		// is shown.
		CreateLabelScript.HMPII_EquipUsingBtnGam.SetActiveRecursively(true);
		CreateLabelScript.HMPII_EquipReleaseBtnGam.SetActiveRecursively(false);
		
		CreateLabelScript.ItemImageSprite.enabled = false;
		CreateLabelScript.SkillImageSprite.enabled = false;
	}
	
	private void GetCurSlotNum()
	{
		
	}
}
