/*
 * Top-bar mission button: a click asks the server for daily mission progress. The response
 * handlers then open the mission popup, show a reconnect popup and log the failure, or show the
 * error popup.
 */
using UnityEngine;

public class HMM_TopMissionBtn : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {
		// 일일미션 클리어 상황 받아오기
		HEtcMng.I.UserRequest.SendMission(Mng.I.MeUserInfo.UserTable.user.ToString());
	}

	/// <summary>
	/// The popup opens only after the server's reply, not on the click itself.
	/// </summary>
	void OnMissionSuccess() {
		HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "J_MissionPopup", -1.0f, "", "");
	}
	
	void OnMissionFail() {
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 
		                                      (int)E_H_POPUPINFO.E_RECONNECT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
		                                      false, E_H_POPUPWINDOWTYPE.E_OK);

		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnMissionFail() [HMM_TopMissionBtn.cs]");

	}
	
	void OnMissionError() {
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0.0f, 0.0f, -5.0f),
		                                      (int)E_H_POPUPINFO.E_ERROR_TEXT, (int)E_H_POPUPTYPE.E_EXIT_3BTN,
		                                      false, E_H_POPUPWINDOWTYPE.E_OK);
	}
}
