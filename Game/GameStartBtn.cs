/*
 * Starts an adventure run. On click it totals the coin price of the checked item boxes and shows a
 * popup if coins fall short. Otherwise it copies the chosen items into DTakeItem, stores the rank,
 * sends the start request and disables the button. The success, fail and error handlers then load
 * the loading scene, re-enable the button, or show a popup.
 */
using UnityEngine;

public class GameStartBtn : MonoBehaviour {

	UICheckbox[] CheckBox = new UICheckbox[5];
	void Awake()
	{
		HPrefabMng.I.DestroyPrefabs ();

		for (int i = 0; i < 5; i++) {
			CheckBox [i] = GameObject.Find ((i + 1).ToString ()).GetComponent<UICheckbox> ();
		}
	}

	void Start () {
	}
	
	void Update () {
	}

	void OnClick()
	{
		int nUseGoldSum = 0;
		for (int i = 0; i < 5; i++) {
			if(CheckBox[i].isChecked == true)
			{
				// Box 4, which grants all items, also has its own price added.
				nUseGoldSum += (int)Mng.I.StoreData.AdvSkillData[i].coinprice;
			}
		}
		if (nUseGoldSum != 0) {
			if(Mng.I.MeUserInfo.UserTable.coin < nUseGoldSum)
			{
				HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3 (0.0f, 0.0f, -5.0f), 42, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
				return;
			}
		}

		// Any ticket count of zero or more passes this check.
		if (Mng.I.MeUserInfo.UserTable.ticket >= 0) {
			// Box 4 grants all four items. Otherwise boxes 2 and 3 map to rainbow and long combo,
			// in that order.
			if(CheckBox[4].isChecked == true)
			{
				DTakeItem.bTakeFeverStart   = true;
				DTakeItem.bTakeHourGlass    = true;
				DTakeItem.bTakeLongCombo    = true;
				DTakeItem.bTakeRainbowBlock = true;
			}
			else
			{
				DTakeItem.bTakeFeverStart   = CheckBox [0].isChecked;
				DTakeItem.bTakeHourGlass    = CheckBox [1].isChecked;
				DTakeItem.bTakeRainbowBlock = CheckBox [2].isChecked;
				DTakeItem.bTakeLongCombo    = CheckBox [3].isChecked;
			}
			PlayerPrefs.SetInt("PangMyRank", (int)DAdvReadySceneMng.I.myRankNum);		// 파이널 스코어보드
            // The request gets each box's own state, not the expanded DTakeItem flags, plus the
            // box 4 flag on its own.
            string sFeverStart = CheckBox [0].isChecked ? "1" : "0";
            string sHourGlass = CheckBox[1].isChecked ? "1" : "0";
            string sRainbow = CheckBox[2].isChecked ? "1" : "0";
            string sLongCombo = CheckBox[3].isChecked ? "1" : "0";
			string sAllStart = CheckBox[4].isChecked ? "1" : "0";

			HEtcMng.I.AdventureRequest.SendAdventureStart(Mng.I.MeUserInfo.UserTable.user.ToString(), sFeverStart, sHourGlass, sRainbow, sLongCombo, sAllStart);
			
			// Disabling the collider blocks repeated clicks until a reply comes back. Only the
			// fail handler turns it back on.
			GetComponent<BoxCollider> ().enabled = false;
		} else {
			HPrefabMng.I.CreateMessagePopupPrefab ("HCommon_Exit3Btn", new Vector3 (0.0f, 0.0f, -5.0f), 20, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
		}
	}
	
	void OnAdventureStartSuccess()
	{
		HEtcMng.I.LoadLevelAsync ("11_AdventureLoading");
	}
	
	void OnAdventureStartFail()
	{
		HPrefabMng.I.CreateMessagePopupPrefab ("HCommon_Exit3Btn", new Vector3 (0.0f, 0.0f, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
		GetComponent<BoxCollider> ().enabled = true;
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnAdventureStartFail() [GameStartBtn.cs]");
	}
	
	void OnAdventureStartError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab ("HGotoFirstScene", new Vector3 (0.0f, 0.0f, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}
}
