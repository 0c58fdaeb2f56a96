/*
 * Confirms account deletion. The member-leave request is sent with the Facebook id and user id
 * only when the typed text equals "delete", ignoring case. The result handlers clear friend data
 * and load the login scene on success, or show a popup on failure or error.
 */
using UnityEngine;

public class S_accountDelegeOkBtn : MonoBehaviour 
{
    public UIInput textInput;

	// Use this for initialization
	void Start () 
    {
	}

    void OnClick()
    {
        if (string.Compare(textInput.label.text, "delete", true) == 0)
        {
            HEtcMng.I.AuthenticationRequest.SendMemberLeave(HFBookMng.I.sFacebookID, Mng.I.MeUserInfo.UserTable.user.ToString());
        }
        else
        {
            // Any other text clears the input and shows a message popup.
            textInput.label.text = string.Empty;
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5), 59, 60, false, E_H_POPUPWINDOWTYPE.E_OK);
        }
    }

    void OnMemberLeaveOk()
    {
        // Local friend lists and the installed-friend count are reset before the login scene
        // loads, so no friend entries from the removed account remain in memory.
        HEtcMng.I.InsalledFriendList.Clear();
        HFBookMng.I.FBFriendInfoDicList.Clear();
        HFBookMng.I.nInstalledFriendUserCnt = 0;

        HEtcMng.I.LoadLevelAsync("1_FacebookLogin");
    }

    void OnMemberLeaveFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);

        // Failure is also reported to the server with the user id and this handler's name; the
        // error handler only shows a popup.
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnMemberLeaveFail() [S_accountDelegeOkBtn.cs]"); 
    }

    void OnMemberLeaveError()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }
}
