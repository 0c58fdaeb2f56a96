/*
 * Scales this object by the configured ratio and, when a background is set, sizes the panel clip
 * to match it.
 */
using UnityEngine;

public class HAutoRatioScale : MonoBehaviour 
{
    public GameObject BackGroundGam;
    public UIPanel   Panel;
    public UICenterOnChild OnChild;
    public UIGrid Grid;
    public UIScrollBar ScrollBar;

	// Use this for initialization
	void Awake () 
    {
        HConfigMng.I.SetRadtio();
        transform.localScale = HConfigMng.I.RatioScaleVec;

        if ( BackGroundGam )
        {
            // Clip width is the scaled background width minus 20: ratio 0.8 and background width
            // 1000 give 780.
            Vector4 v4 = new Vector4( Panel.clipRange.x, Panel.clipRange.y, transform.localScale.x * BackGroundGam.transform.localScale.x - 20.0f, transform.localScale.y * BackGroundGam.transform.localScale.y );
            Panel.clipRange = v4;
            OnChild.enabled = false;
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
