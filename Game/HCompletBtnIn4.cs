/*
 * Runs the registration step that finishes sign-up, then chains the follow-up data loads that lead
 * into the lobby. A click sends the register request with the Facebook ID, the Base64-encoded
 * name, email and nickname, the chosen character number and the phone registration ID. Each
 * response arrives as an On...Success, Fail or Error handler, and each success handler sends the
 * next request in a fixed order: user info, friend info, an optional add-all, shop skin, shop
 * level, shop accessories, slot accessories, slot skills, then the lobby load. Fail handlers show
 * a popup and send a failure log naming the step, while Error handlers show a popup passing
 * "HGotoFirstScene".
 */
using System;
using UnityEngine;

public class HCompletBtnIn4 : MonoBehaviour
{
    /// <summary>
    /// True once a register request is sent or accepted; Update turns it into a disabled collider,
    /// and only the register fail and error handlers reset it.
    /// </summary>
    public bool bHComPleBtnFlag = false;
    BoxCollider BColl = null;
    void Start()
    {
        // 닉네임 등록
        Mng.I.MeUserInfo.NickLabel = GameObject.Find("InputNickName").transform.FindChild("Label").GetComponent<UILabel>();
        // Cached here because Update reads it every frame; Start must run before the first Update.
        BColl = this.transform.GetComponent<BoxCollider>();
    }
    /// <summary>
    /// Mirrors the flag onto the collider each frame, so the button stops taking clicks while
    /// registration is pending or after it succeeds.
    /// </summary>
    void Update()
    {
        if (bHComPleBtnFlag == true)
            BColl.enabled = false;
        else
            BColl.enabled = true;
    }
    void OnClick()
    {
        // Guards against a second send before the next Update has disabled the collider.
        if(bHComPleBtnFlag == false)
        {
            // The nickname comes from the label cached in Start. Convert.ToInt16 throws if
            // nCharNum is outside the short range; 1100, as set by HDolfBtnIn4, fits.
            HEtcMng.I.AuthenticationRequest.SendRegister(
                HFBookMng.I.sFacebookID, 
                HEtcMng.I.EncodingBase64String(HFBookMng.I.sFacebookName), 
                HEtcMng.I.EncodingBase64String(HFBookMng.I.sFacebookEmail), 
                Convert.ToInt16(Mng.I.MeUserInfo.nCharNum), 
                HEtcMng.I.EncodingBase64String(Mng.I.MeUserInfo.NickLabel.text), 
                HFBookMng.I.sPhoneRegistrationID);

            bHComPleBtnFlag = true;
        }
    }
    void OnFriendAddAllOverlap() { }

    void OnRegisterOk()
    {
        // Keeps the button disabled, then starts the load chain with the user's ID as a string.
        bHComPleBtnFlag = true;
        HEtcMng.I.AuthenticationRequest.SendInfo(Mng.I.MeUserInfo.UserTable.user.ToString());

    }
    void OnRegisterFail()
    {
        // Re-enables the button so the player can submit again after the popup.
        bHComPleBtnFlag = false;
        HPrefabMng.I.CreateMessagePopupPrefab(string.Empty, new Vector3(0, 0, -1), 37, 38, false, E_H_POPUPWINDOWTYPE.E_CANCEL);
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnRegisterFail() [HCompletBtnIn4.cs]");

    }
    void OnRegisterError()
    {
        bHComPleBtnFlag = false;
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }

    void OnUserInfoSuccess()
    {
        // Friend info is the next step once user info is loaded.
        HEtcMng.I.FriendRequest.SendFriendInfo(Mng.I.MeUserInfo.UserTable.user.ToString());
    }
    void OnUserInfoFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HReGetUserInfoBtn", new Vector3(0, 0, -1), 39, 40, false, E_H_POPUPWINDOWTYPE.E_OK);
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnUserInfoFail() [HCompletBtnIn4.cs]");

    }
    void OnUserInfoError()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }

    void OnFriendInfoSuccess()
    {
        // For example, with 5 installed friends and 3 in FriendList, add-all runs first. With 3 or
        // fewer installed, it goes straight to shop skins. Both paths reach SendShopCharacterSkin.
        if (HFBookMng.I.nInstalledFriendUserCnt > Mng.I.MeUserInfo.UserTable.FriendList.Count)
            HEtcMng.I.FriendRequest.SendFriendAddAll();
        else
            HEtcMng.I.InfoRequest.SendShopCharacterSkin();

    }
    void OnFriendInfoFail()
    {
        // From this step on, failures leave the flag true, so this button stays disabled.
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnFriendInfoFail() [HCompletBtnIn4.cs]");

    }
    void OnFriendInfoError()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }

    void OnFriendAddALLSuccess()
    {
        // Rejoins the path the else branch of OnFriendInfoSuccess takes.
        HEtcMng.I.InfoRequest.SendShopCharacterSkin();
    }
    void OnFriendAddAllFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnFriendAddAllFail() [HCompletBtnIn4.cs]");
    }
    void OnFriendAddAllError()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }

    void OnShopCharacterSkinSuccess()
    {
        HEtcMng.I.InfoRequest.SendShopCharacterLevel();
    }
    void OnShopCharacterSkinFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnShopCharacterSkinFail() [HCompleBtnIn4.cs]");

    }
    void OnShopCharacterSkinError()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }

    void OnShopCharacterLevelSuccess()
    {
        HEtcMng.I.InfoRequest.SendShopAcc();
    }
    void OnShopCharacterLevelFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnShopCharacterLevelFail() [HCompleBtnIn4.cs]");

    }
    void OnShopCharacterLevelError()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }

    void OnShopAccSuccess()
    {
        HEtcMng.I.UserRequest.SendSlotAcc(Mng.I.MeUserInfo.UserTable.user.ToString());
        
    }
    void OnShopAccFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnShopAccFail() [CompletBtnIn4.cs]");

    }
    void OnShopAccError()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }

    void OnSlotAccSuccess()
    {
        // Character data is set from the loaded tables only after slot accessories arrive, and
        // before slot skills are requested.
        Mng.I.SetCharDBInfo();
        HEtcMng.I.UserRequest.SendSlotSkill(Mng.I.MeUserInfo.UserTable.user.ToString());
        
    }
    void OnSlotAccFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnSlotAccFail() [CompletBtnIn4.cs]");

    }
    void OnSlotAccError()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }

    void OnSlotSkillSuccess()
    {
        // Last step of the chain; the lobby loads only after every earlier request has succeeded.
        HEtcMng.I.LoadLevelAsync("3_Lobby");
    }
    void OnSlotSkillFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnSlotSkillFail() [CompletBtnIn4.cs]");
    }
    void OnSlotSkillError()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }
}
