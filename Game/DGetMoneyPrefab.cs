/*
 * Fills a result row with a gold or gem amount: the bare number, a caption line and a matching
 * coin or gem icon.
 */
using UnityEngine;

public class DGetMoneyPrefab : MonoBehaviour {

    private UISprite Sprite;
    private UILabel MoneyLabel;
    private UILabel Label;

    void Awake()
    {
        // The children must be ordered caption label, amount label, icon sprite.
        Label = transform.GetChild(0).GetComponent<UILabel>();
        MoneyLabel = transform.GetChild(1).GetComponent<UILabel>();
        Sprite = transform.GetChild(2).GetComponent<UISprite>();
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
   
    }

    public void SetMoney(int MoneyCount)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        sb.Append(MoneyCount.ToString());
        MoneyLabel.text = sb.ToString();

        // The same builder is reused, so for 300 the amount label reads "300" and the caption
        // becomes config text 83, a space, then "300".
        sb.Insert(0, HConfigMng.I.EtcTextList[83] + " ");
        Label.text = sb.ToString();


        Sprite.spriteName = "Result_CoinIconSprite";
    }
    public void SetGem(int GemCount)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        sb.Append(GemCount.ToString());
        MoneyLabel.text = sb.ToString();

        // Gems use config text 84 in place of 83.
        sb.Insert(0, HConfigMng.I.EtcTextList[84] + " ");
        Label.text = sb.ToString();

        Sprite.spriteName = "Result_GemIconSprite";
    }
}
