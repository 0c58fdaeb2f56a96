/*
 * Loads three sets of slot data in sequence before entering the my-room equip scene. A click
 * requests the Acc slots, each success sends the next request (skill slots, then the full
 * inventory), and success of the last one changes scene. bCheckFlag marks a chain this button
 * started, and every handler does nothing while it is false. Any fail or error clears the flag and
 * ends the chain with a popup; the fail handlers also log to the server.
 */
using UnityEngine;

public class HMM_TopMyRoomBtn : MonoBehaviour {
	/// <summary>
	/// Set on click and cleared only by the last success or by a failure, so responses to requests
	/// not started here are ignored.
	/// </summary>
	bool bCheckFlag = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {
		HEtcMng.I.UserRequest.SendSlotAcc(Mng.I.MeUserInfo.UserTable.user.ToString());
		bCheckFlag = true;
	}
	
	/// <summary>
	/// Success passes the chain on without clearing the flag.
	/// </summary>
	void OnSlotAccSuccess() {
		if(bCheckFlag) {
			HEtcMng.I.UserRequest.SendSlotSkill(Mng.I.MeUserInfo.UserTable.user.ToString());
		}
	}
	
	void OnSlotAccFail() {
		if(bCheckFlag) {
			bCheckFlag = false;
			
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 
			                                      (int)E_H_POPUPINFO.E_RECONNECT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
			                                      false, E_H_POPUPWINDOWTYPE.E_OK);

			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnSlotAccFail() [HMM_TopMyRoomBtn.cs]");
		}
	}
	
	void OnSlotAccError() {
		if(bCheckFlag) {
			bCheckFlag = false;
			
			HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f),
			                                      (int)E_H_POPUPINFO.E_ERROR_TEXT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
			                                      false, E_H_POPUPWINDOWTYPE.E_OK);
		}
	}
	
	void OnSlotSkillSuccess() {
		if(bCheckFlag) {
			HEtcMng.I.UserRequest.SendSlotInvenAll(Mng.I.MeUserInfo.UserTable.user.ToString());
		}
	}
	
	void OnSlotSkillFail() {
		if(bCheckFlag) {
			bCheckFlag = false;
			
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f),
			                                      (int)E_H_POPUPINFO.E_RECONNECT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
			                                      false, E_H_POPUPWINDOWTYPE.E_OK);

			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnSlotSkillFail() [HMM_TopMyRoomBtn.cs]");
		}
	}
	
	void OnSlotSkillError() {
		if(bCheckFlag) {
			bCheckFlag = false;
			
			HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f),
			                                      (int)E_H_POPUPINFO.E_ERROR_TEXT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
			                                      false, E_H_POPUPWINDOWTYPE.E_OK);
		}
	}

	void OnSlotInvenAllSuccess() {
		if(bCheckFlag) {
			// The flag is cleared after the scene change is requested, which ends the chain.
			HMainMenuSceneMng.I.ChangeScene(E_H_3_LOBBYSCENE.E_HMYROOMEQUIPSCENE, true);
			bCheckFlag = false;
		}
	}
	
	void OnSlotInvenAllFail() {
		if(bCheckFlag) {
			bCheckFlag = false;
			
			HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f),
			                                      (int)E_H_POPUPINFO.E_RECONNECT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
			                                      false, E_H_POPUPWINDOWTYPE.E_OK);

			HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnSlotInvenAllFail() [HMM_TopMyRoomBtn.cs]");
		}
	}
	
	void OnSlotInvenAllError() {
		if(bCheckFlag) {
			bCheckFlag = false;
			
			HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f),
			                                      (int)E_H_POPUPINFO.E_ERROR_TEXT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
			                                      false, E_H_POPUPWINDOWTYPE.E_OK);
		}
	}
}
