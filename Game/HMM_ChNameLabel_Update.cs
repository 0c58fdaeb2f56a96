/*
 * Shows the selected character's name in the UILabel on the same object. The name comes from
 * SkinDic when IsSkinInfo accepts the number, and from CharacterDic otherwise.
 */
using UnityEngine;

public class HMM_ChNameLabel_Update : MonoBehaviour
{
    public short nChrNum;
    public UILabel Label;

    void Start()
    {
        Label = transform.GetComponent<UILabel>();
        OnUpdateUserInfoMessage();
    }
    void Update()
    {
    }
    private void OnUpdateUserInfoMessage()
    {
        // The label is rewritten only when the character number differs from the cached nChrNum.
        if (nChrNum != Mng.I.MeUserInfo.UserTable.character)
        {
            nChrNum = Mng.I.MeUserInfo.UserTable.character;

            if(Mng.I.IsSkinInfo(nChrNum.ToString()))
                Label.text = Mng.I.MeUserInfo.UserTable.SkinDic[nChrNum].name;
            else
                Label.text = Mng.I.MeUserInfo.UserTable.CharacterDic[nChrNum].name;
        }
    }
}
