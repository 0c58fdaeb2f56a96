/*
 * Shows the current character's experience as a fill bar and an 'exp/next' label, or 'Max' at
 * level 20. Start reads exp and nextexp, and StartFillAnimation stores the ratio and the
 * endpoints. The next Update writes these values to the sprite and the label.
 */
using UnityEngine;

public class HMM_ChExpLabel_Update : MonoBehaviour
{
    public UILabel ExpLabel;
    public UISprite SpriteFill;

    private float fSTart;
    private float fEnd;
    private float fCalcResultRank;
    private float bCalcRatio;
    private bool bAniStart;

    private short sCharNum;

    void Start()
    {
        fCalcResultRank = 0.0f;
        OnUpdateExpMessage();
       // This is the CharacterDic key, the character number rounded down to a hundred; for
       // example, 1234 gives 1200. OnUpdateExpMessage runs before this line, but only Update reads
       // the key.
       sCharNum = (short)((Mng.I.MeUserInfo.UserTable.character / 100) * 100);        
    }
    void Update()
    {
        if (bAniStart)
        {
            SpriteFill.fillAmount = bCalcRatio;
            fCalcResultRank = fSTart;
            if(Mng.I.MeUserInfo.UserTable.CharacterDic[sCharNum].level < 20)
                ExpLabel.text = System.Convert.ToInt32(fCalcResultRank).ToString() + "/" + fEnd.ToString();
            else if(Mng.I.MeUserInfo.UserTable.CharacterDic[sCharNum].level == 20)
                ExpLabel.text = "Max";
            // fCalcResultRank was just set to fSTart, so this test passes on the first pass. The
            // label is written once per StartFillAnimation call.
            if (System.Convert.ToInt32(fCalcResultRank) == System.Convert.ToInt32(fSTart))
                bAniStart = false;
        }
    }
    private void OnUpdateExpMessage()
    {
        int nNum = Mng.I.MeUserInfo.UserTable.character;
        GameCommon.PTypes_Character CharInfo = Mng.I.GetCharInfoBuychar(nNum.ToString());
        if (CharInfo != null)
        {
            int nExp = CharInfo.exp;
            int nNextExp = CharInfo.nextexp;
            StartFillAnimation(nExp, nNextExp);
        }
    }
    public void StartFillAnimation(float nStart, float nEnd)
    {
        SpriteFill.fillAmount = 0.0f;
        bAniStart = true;
        // This is the fill fraction; for example, 30 of 120 gives 0.25. An nEnd of zero gives
        // infinity, or NaN when nStart is also zero.
        bCalcRatio = nStart / nEnd;
        fSTart = nStart;
        fEnd = nEnd;
    }
}
