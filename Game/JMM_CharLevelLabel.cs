using UnityEngine;

public class JMM_CharLevelLabel : MonoBehaviour
{
    public UILabel RankLabel;

    // Use this for initialization
    void Start()
    {
        OnUpdateUserInfoMessage();
    }

    // Update is called once per frame
    void Update()
    {

    }

    // 캐릭터 레벨 갱신.
    void OnUpdateUserInfoMessage()
    {
        // The base character number must be a key in CharacterDic.
        short iNum = HEtcMng.I.CalcBaseCharNum(Mng.I.MeUserInfo.UserTable.character.ToString());

        iNum = Mng.I.MeUserInfo.UserTable.CharacterDic[iNum].level;

        RankLabel.text = iNum.ToString();
    }
}
