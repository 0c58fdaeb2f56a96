/*
 * Shows multilanguage text number nTextNum of kind eTextKind on this UILabel, scaled by fRatio. It
 * refreshes the text whenever another script changes nTextNum.
 */
using UnityEngine;

public class HSetLabel : MonoBehaviour {

    private UILabel TextLabel;
    public int nTextNum = 0;
    private int nTextNumTemp;
    public E_H_MULTILANGUAGE_KIND eTextKind = E_H_MULTILANGUAGE_KIND.E_MESSAGE;

    private Vector3 ScaleTemp;
    public float fRatio = 1.0f;

	// Use this for initialization
	void Start () {

        nTextNumTemp = nTextNum;
        ScaleTemp = transform.localScale;

        TextLabel = transform.GetComponent<UILabel>();
        transform.localScale = new Vector3(ScaleTemp.x * fRatio, ScaleTemp.y * fRatio, 1);

        SetLabel();
	}

    void Update () 
    {
        // nTextNum is compared each frame with the last number shown, so setting nTextNum is
        // enough to change the text.
        if ( nTextNum != nTextNumTemp )
        {
            nTextNumTemp = nTextNum;
            SetLabel();
        }
    }

    private void SetLabel()
    {
        TextLabel.text = HConfigMng.I.GetMultiLanguageText( eTextKind, nTextNum );
    }
}
