/*
 * Closes the enchant popup and its stuff scroll view, then opens the enchant success popup and
 * shows only the equipment image on its right side.
 */
using UnityEngine;
using GameCommon;

public class HMPE_EnchantBtn : MonoBehaviour {

	// Use this for initialization
	//===============================================
	void Start () {
	
	}
	
	// Update is called once per frame
	//===============================================
	void Update () {
	}

	// OnClick()
	//===============================================
	void OnClick()
	{
		HPrefabMng.I.DestroyPrefab("HMPER_MyRoomEnchantPopup(Clone)");
		HPrefabMng.I.DestroyPrefab("HMPER_StuffScrollView(Clone)");

		GameObject ChildGameObject = HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "HMPER_MyRoomEnchantSuccessPopup", -1);
		HMPER_MyRoomEnchantSuccessPopup HMPER_MyRoomEnchantSuccessPopup = ChildGameObject.GetComponent<HMPER_MyRoomEnchantSuccessPopup>();
		
		// One of the three right-hand sprites is enabled and the other two are disabled, so only
		// the equipment image shows.
		HMPER_MyRoomEnchantSuccessPopup.RightEquipImageSprite.enabled = true;
		HMPER_MyRoomEnchantSuccessPopup.RightItemImageSprite.enabled = false;
		HMPER_MyRoomEnchantSuccessPopup.RightSkillImageSprite.enabled = false; 
	}
}
