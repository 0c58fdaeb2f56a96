/*
 * Drives an options panel. It toggles background and effect sound between full and silent volume
 * and stores each value in PlayerPrefs. Each on/off sprite pair is swapped so that the chosen side
 * shows its "1" sprite. The message setting is shown from Mng.I.bGCMOnOffFlag. The handlers
 * OnGCMOnOffOk, OnGCMOnOffFail and OnGCMOnOffError either refresh those sprites from the flag or
 * open a popup; nothing in this class calls them.
 */
using UnityEngine;
using GameCommon;

public class JOptionMng : MonoBehaviour
{
    public UISprite BgOnBtn;
    public UISprite BgOffBtn;
    public UISprite EffectOnBtn;
    public UISprite EffectOffBtn;
    public UISprite MsgOnBtn;
    public UISprite MsgOffBtn;
    public UILabel MemberNumber;

    // Use this for initialization
    void Start()
    {

        // Only an exact volume of 1 or 0 updates the buttons; any other value leaves the sprites
        // as they are in the scene. Calling BgOn or BgOff here also writes the value back to
        // PlayerPrefs.
        if (JAudioManager.I.volumeBG == 1.0f)
        {
            BgOn();
        }
        else if (JAudioManager.I.volumeBG == 0.0f)
        {
            BgOff();
        }

        if (JAudioManager.I.volumeEffect == 1.0f)
        {
            EffectOn();
        }
        else if (JAudioManager.I.volumeEffect == 0.0f)
        {
            EffectOff();
        }

        // The flag is read directly at start, with no request, so the sprites show the setting
        // held locally.
        if (Mng.I.bGCMOnOffFlag)
        {
            MsgOnBtn.spriteName = "OPOn1Btn";
            MsgOffBtn.spriteName = "OPOff2Btn";
        }
        else
        {
            MsgOnBtn.spriteName = "OPOn2Btn";
            MsgOffBtn.spriteName = "OPOff1Btn";
        }
    }

    public void BgOn()
    {
        BgOnBtn.spriteName = "OPOn1Btn";
        BgOffBtn.spriteName = "OPOff2Btn";
        JAudioManager.I.volumeBG = 1;
        PlayerPrefs.SetFloat("GameSoundBg", JAudioManager.I.volumeBG);
    }

    public void BgOff()
    {
        BgOnBtn.spriteName = "OPOn2Btn";
        BgOffBtn.spriteName = "OPOff1Btn";
        JAudioManager.I.volumeBG = 0;
        PlayerPrefs.SetFloat("GameSoundBg", JAudioManager.I.volumeBG);
    }

    public void EffectOn()
    {
        EffectOnBtn.spriteName = "OPOn1Btn";
        EffectOffBtn.spriteName = "OPOff2Btn";
        JAudioManager.I.volumeEffect = 1;
        PlayerPrefs.SetFloat("GameSoundEffect", JAudioManager.I.volumeEffect);
    }

    public void EffectOff()
    {
        EffectOnBtn.spriteName = "OPOn2Btn";
        EffectOffBtn.spriteName = "OPOff1Btn";
        JAudioManager.I.volumeEffect = 0;
        PlayerPrefs.SetFloat("GameSoundEffect", JAudioManager.I.volumeEffect);
    }

    public void MsgOn()
    {
        // MsgOn and MsgOff send the same request with only the user id, so no on/off choice is
        // passed from here; the sprites change only when OnGCMOnOffOk runs.
        HEtcMng.I.AuthenticationRequest.SendGCMOnOff(Mng.I.MeUserInfo.UserTable.user.ToString());
    }

    public void MsgOff()
    {
        HEtcMng.I.AuthenticationRequest.SendGCMOnOff(Mng.I.MeUserInfo.UserTable.user.ToString());
    }

    void OnGCMOnOffOk()
    {
        if (Mng.I.bGCMOnOffFlag)
        {
            MsgOnBtn.spriteName = "OPOn1Btn";
            MsgOffBtn.spriteName = "OPOff2Btn";
        }
        else
        {
            MsgOnBtn.spriteName = "OPOn2Btn";
            MsgOffBtn.spriteName = "OPOff1Btn";
        }
    }

    void OnGCMOnOffFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);

        // Besides the popup, the failure is reported to the server together with the user id and a
        // text naming this handler.
        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnGCMOnOffFail() [JOptionMng.cs]");
    }

    void OnGCMOnOffError()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }
}
