/*
 * When the button starts, it runs the experience fill animation for the current character. It also
 * handles the character shop reply: success opens the character select scene, failure shows an OK
 * popup and logs it, and an error shows an OK/cancel popup.
 */
using UnityEngine;

public class HMM_CharacterBtn : MonoBehaviour
{
    HSpirteFillAnimation SFAnimation;

    void Start () {
        SFAnimation = transform.GetComponent<HSpirteFillAnimation>();

        short nChrNum = Mng.I.MeUserInfo.UserTable.character;
        // Looked up by the hundreds-rounded key the label scripts use.
        short nChrKey = (short)(nChrNum / 100 * 100);
        int nExp = Mng.I.MeUserInfo.UserTable.CharacterDic[nChrKey].exp;
        int nNextExp = Mng.I.MeUserInfo.UserTable.CharacterDic[nChrKey].nextexp;
        SFAnimation.StartFillAnimation(nExp, nNextExp);
    }
    void Update()
    {
    }
    void OnClick()
    {
    }
    void OnShopCharacterSuccess()
    {
        HMainMenuSceneMng.I.ChangeScene(E_H_3_LOBBYSCENE.E_HCHARSELSCENE, true);
    }
    void OnShopCharacterFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0.0f, 0.0f, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnShopCharacterFail() [HMM_CharacterBtn.cs]");
    }
    void OnShopCharacterError()
    {
        HPrefabMng.I.CreateMessagePopupPrefab(new Vector3(0.0f, 0.0f, -1.0f), 1, 41, false, E_H_POPUPWINDOWTYPE.E_OK_CALCEL, "HMsgPopupCancelBtn", "HGotoFirstScene");
    }
}
