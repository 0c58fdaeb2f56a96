/*
 * Shows a marker sprite while either mail list check reports true, and hides it otherwise. Start
 * hides the sprite first, then runs the same check.
 */
using UnityEngine;

public class HNewSpriteUpdate : MonoBehaviour 
{
    #region 변수
    public UISprite NewSpirte;
    #endregion

    #region UnityEngine
    void Start ()
    {
        NewSpirte.enabled = false;

        OnUpdateNewSpirteMessage();
    }
	void Update ()
    {
	}
    #endregion

    #region AUTOLOGIC
    void OnUpdateNewSpirteMessage()
    {
        if (HEtcMng.I.MailAlrimeeListSpriteOnOffCheck() == true || HEtcMng.I.MailStorageListSpriteOnOffCheck() == true)
        {
            if (NewSpirte)
                NewSpirte.enabled = true;
        }
        else
        {
            NewSpirte.enabled = false;
        }
    }
    #endregion
}
