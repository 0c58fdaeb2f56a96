/*
 * Sets a sprite's fill to the ratio nStart / nEnd when StartFillAnimation is called.
 */
using System;
using UnityEngine;


public class HSpirteFillAnimation : MonoBehaviour
{
    public UILabel ExpLabel;
    public UISprite SpriteFill;

    private float       fSTart;
    private float       fEnd;
    private float       fCalcResultRank = 0.0f;
    private float       bCalcRatio;
    private bool        bAniStart = false;

    // Use this for initialization
    void Start()
    {
        fCalcResultRank = 0.0f;


    }

    // Update is called once per frame
    void Update()
    {
        if ( bAniStart )
        {
            SpriteFill.fillAmount = bCalcRatio;
            fCalcResultRank = fSTart;

            // fCalcResultRank was just set to fSTart, so this holds at once: the fill jumps from 0
            // to the ratio in the first Update and the flag clears.
            if ( Convert.ToInt32( fCalcResultRank ) == Convert.ToInt32( fSTart ) )
            {
                bAniStart = false;
            }
        }
    }

    public void StartFillAnimation( float nStart, float nEnd )
    {
        SpriteFill.fillAmount = 0.0f;
        bAniStart = true;
        // Example: 30 of 120 gives a fill of 0.25.
        bCalcRatio = nStart / nEnd;
        fSTart = nStart;
        fEnd = nEnd;
    }
}
