/*
 * Shows the user's gem count in a label and animates each change. On notice, a sibling label
 * flashes the difference in red with a minus or in green with a plus, and the main label counts
 * toward the new total. Start writes the first value and finds the sibling.
 * OnUpdateUserInfoMessage seeds nPreGem and nPostGem, and GemUpdate moves nPreGem step by step
 * until they match.
 */
using UnityEngine;

public class HM_TopGemLabel_Update : MonoBehaviour
{
    #region 변수
    public int nGem;
    public UILabel Label;

    //애니 관련
    public Transform aniLabelObj;
    public UILabel aniLabel;
    public int nPreGem;
    public int nPostGem;
    #endregion

    #region UnityEngine

    void Start()
    {
        UpdateGemLabel(Mng.I.MeUserInfo.UserTable.gem);

        //젬 증가, 감소시 애니용 라벨
        aniLabelObj = transform.parent.FindChild("HM_TopGemAniLabel");
        if (aniLabelObj != null)
        {
            aniLabel = aniLabelObj.GetComponent<UILabel>();
        }
    }

	void Update () 
    {
	}

    void OnUpdateUserInfoMessage()
    {
        // Label.text must parse as an integer, as UpdateGemLabel writes it. nDelta is old minus
        // new, so a positive value means gems were spent.
        int nBefore = int.Parse(Label.text);
        int nDelta = nBefore - Mng.I.MeUserInfo.UserTable.gem;
        nPreGem = nBefore;
        nPostGem = Mng.I.MeUserInfo.UserTable.gem;

        if (aniLabel == null)
        {
            UpdateGemLabel(Mng.I.MeUserInfo.UserTable.gem);
            return;
        }

        // Example: label 30 and new gem 85 give nDelta -55, so the next branch shows green "+55"
        // and starts ticks every 0.03 s after 0.1 s.
        if (nDelta != 0 && nDelta > 0)
        {
            aniLabel.text = "-" + Mathf.Abs(nDelta).ToString();

            aniLabel.alpha = 1;
            Color c = new Color(1, 0, 0);
            aniLabel.color = c;

            aniLabelObj.animation.Play();

            TweenAlpha.Begin(aniLabel.gameObject, 1.0f, 0f);
            InvokeRepeating("GemUpdate", 0.1f, 0.03f);
        }
        else if (nDelta != 0 && nDelta < 0)
        {
            aniLabel.text = "+" + Mathf.Abs(nDelta).ToString();

            aniLabel.alpha = 1;
            Color c = new Color(0, 1, 0);
            aniLabel.color = c;

            aniLabelObj.animation.Play();
            TweenAlpha.Begin(aniLabel.gameObject, 1.0f, 0f);

            InvokeRepeating("GemUpdate", 0.1f, 0.03f);
        }
        else
        {
            UpdateGemLabel(Mng.I.MeUserInfo.UserTable.gem);
        }
    }
    #endregion

    #region AUTOLOGIC
    void UpdateGemLabel(int nGemValue)
    {
        nGem = nGemValue;

        Label.text = nGem.ToString();
    }

    void GemUpdate()
    {
        int nDelta = nPreGem - nPostGem;

        int nDelta2 = Mathf.Abs(nDelta);

        if (nDelta != 0 && nDelta > 0)
        {
            // The step size is the lowest non-zero digit place of the gap. For a gap of 55, five
            // steps of 1 leave 50, and five steps of 10 close it.
            if (nDelta2 % 10 != 0)
                nPreGem -= 1;
            else if (nDelta2 % 100 != 0)
                nPreGem -= 10;
            else if (nDelta2 % 1000 != 0)
                nPreGem -= 100;
            else
                nPreGem -= 1000;
        }
        else if (nDelta != 0 && nDelta < 0)
        {
            if (nDelta2 % 10 != 0)
                nPreGem += 1;
            else if (nDelta2 % 100 != 0)
                nPreGem += 10;
            else if (nDelta2 % 1000 != 0)
                nPreGem += 100;
            else
                nPreGem += 1000;
        }
        else if (nDelta == 0)
        {
            // Runs on the tick after nPreGem reaches nPostGem. The label then shows the exact
            // final value.
            CancelInvoke("GemUpdate");
        }

        UpdateGemLabel(nPreGem);
    }
    #endregion
}
