/*
 * Shows the local user's buff count on a label and sprite. The count is read at Start and again
 * whenever OnUpdateUserInfoMessage runs.
 */
using UnityEngine;

public class JPotionState : MonoBehaviour
{
    public UILabel PotionCntLabel;
    public UISprite PotionSprite;
    public int PotionCnt = 0;

	// Use this for initialization
	void Start ()
    {
        PotionCnt = Mng.I.MeUserInfo.UserTable.buffcount;
        UpdatePointLabel(PotionCnt);
    }

    void OnUpdateUserInfoMessage()
    {
        UpdatePointLabel(Mng.I.MeUserInfo.UserTable.buffcount);
    }
	
	// Update is called once per frame
	void Update ()
    {
        
	}

    void UpdatePointLabel(int nPointLabel)
    {
        // Only positive counts update anything; zero or a negative count leaves the label, the
        // sprite and PotionCnt as they were.
        if (nPointLabel > 0)
        {
            PotionCntLabel.enabled = true;
            // The text is first set from the old count, then overwritten with the new count once
            // PotionCnt is updated.
            PotionCntLabel.text = PotionCnt.ToString();
            PotionSprite.enabled = true;
            PotionCnt = nPointLabel;
            PotionCntLabel.text = nPointLabel.ToString();
        }
    }
}
