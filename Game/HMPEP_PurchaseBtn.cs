/*
 * Purchase button inside the equip buy popup. Start finds the popup script on its parent. The
 * response handlers close the popup on success, or show a message popup and log on failure.
 */
using UnityEngine;

public class HMPEP_PurchaseBtn : MonoBehaviour {

	public	HMyRoomShopScene Scene;
	HMPEP_MyRoomShopEquipBuyPopup PopupCs;

	// Use this for initialization
	//===============================================
	void Start () {
	
		PopupCs = transform.parent.GetComponent<HMPEP_MyRoomShopEquipBuyPopup>();
	
	}
	
	// Update is called once per frame
	//===============================================
	void Update () {
	
	}

	// OnClick()
	//===============================================
	void OnClick()
	{
	}

	// OnEquipBuySuccess()
	//===============================================
	void OnEquipBuySuccess()
	{
		// Destroys the popup this button sits in, identified by its parent's name.
		HPrefabMng.I.DestroyPrefab(transform.parent.name);
	}
	
	// OnEquipBuyFail()
	//===============================================
	void OnEquipBuyFail()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-5), 26, 27,false,E_H_POPUPWINDOWTYPE.E_OK);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnEquipBuyFail() [HMPEP_PurchaseBtn.cs]");
	}
}
