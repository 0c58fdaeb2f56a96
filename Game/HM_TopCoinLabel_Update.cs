/*
 * Shows the user's coin count in a label and animates each change. On notice, it flashes a red
 * minus or green plus amount on a sibling label and counts the main label toward the new total on
 * a repeating timer. Start writes the first value and finds the sibling. OnUpdateUserInfoMessage
 * seeds nPreCoin and nPostCoin, and CoinUpdate steps nPreCoin until the two meet.
 */
using UnityEngine;

public class HM_TopCoinLabel_Update : MonoBehaviour
{
    #region 변수
    public int nCoin;
    public UILabel Label;

    //애니 관련
    public Transform aniLabelObj;
    public UILabel aniLabel;
    public int nPreCoin;
    public int nPostCoin;
    #endregion

    #region UnityEngine

    void Start()
    {
        UpdateCoinLabel(Mng.I.MeUserInfo.UserTable.coin);

        //코인 증가, 감소시 애니용 라벨
        aniLabelObj = transform.parent.FindChild("HM_TopCoinAniLabel");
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
        // Label.text must hold a plain integer, as UpdateCoinLabel writes it, or int.Parse throws.
        // A positive nDelta means coins went down.
        int nBefore = int.Parse(Label.text);
        int nDelta = nBefore - Mng.I.MeUserInfo.UserTable.coin;
        nPreCoin = nBefore;
        nPostCoin = Mng.I.MeUserInfo.UserTable.coin;

        if (aniLabel == null)
        {
            UpdateCoinLabel(Mng.I.MeUserInfo.UserTable.coin);
            return;
        }

        // Example: label 500 and new coin 380 give nDelta 120, shown as red "-120". The first tick
        // comes after 0.1 s, then one every 0.03 s.
        if (nDelta != 0 && nDelta > 0)
        {
            aniLabel.text = "-" + Mathf.Abs(nDelta).ToString();

            aniLabel.alpha = 1;
            Color c = new Color(1, 0, 0);
            aniLabel.color = c;

            aniLabelObj.animation.Play();

            TweenAlpha.Begin(aniLabel.gameObject, 1.0f, 0f);
            InvokeRepeating("CoinUpdate", 0.1f, 0.03f);
        }
        else if (nDelta != 0 && nDelta < 0)
        {
            aniLabel.text = "+" + Mathf.Abs(nDelta).ToString();

            aniLabel.alpha = 1;
            Color c = new Color(0, 1, 0);
            aniLabel.color = c;

            aniLabelObj.animation.Play();
            TweenAlpha.Begin(aniLabel.gameObject, 1.0f, 0f);

            InvokeRepeating("CoinUpdate", 0.1f, 0.03f);
        }
        else
        {
            UpdateCoinLabel(Mng.I.MeUserInfo.UserTable.coin);
        }
    } 
    #endregion

    #region AUTOLOGIC
    void UpdateCoinLabel(int nCoinValue)
    {
        nCoin = nCoinValue;

        Label.text = nCoin.ToString();
    }

    void CoinUpdate()
    {
        int nDelta = nPreCoin - nPostCoin;

        int nDelta2 = Mathf.Abs(nDelta);

        if (nDelta != 0 && nDelta > 0)
        {
            // Steps by the lowest non-zero decimal place of the gap. A gap of 1230 moves by 10
            // three times, by 100 twice, then by 1000 once.
            if (nDelta2 % 10 != 0)
                nPreCoin -= 1;
            else if (nDelta2 % 100 != 0)
                nPreCoin -= 10;
            else if (nDelta2 % 1000 != 0)
                nPreCoin -= 100;
            else
                nPreCoin -= 1000;
        }
        else if (nDelta != 0 && nDelta < 0)
        {
            if (nDelta2 % 10 != 0)
                nPreCoin += 1;
            else if (nDelta2 % 100 != 0)
                nPreCoin += 10;
            else if (nDelta2 % 1000 != 0)
                nPreCoin += 100;
            else
                nPreCoin += 1000;
        }
        else if (nDelta == 0)
        {
            // Reached one tick after the gap closes. nPreCoin then equals nPostCoin, so the final
            // label shows the exact total.
            CancelInvoke("CoinUpdate");
        }

        UpdateCoinLabel(nPreCoin);
    }
    #endregion
}
