/*
 * Fills the sprite with the local player's life ratio, but only when networked and once
 * FindMyObject has a motion manager; the fill lags one frame behind.
 */
using UnityEngine;

public class JHPSliderUB : MonoBehaviour
{
    private UISprite fillsprite;    
    private float fDestPos = 1.0f;  

	void Start ()
	{
        fillsprite = this.GetComponent<UISprite>();
	}
	
	void Update ()
	{
        if(ServerFunction.I.UseNetwork && FindMyObject.I.MotionMng != null)
        {
            fillsprite.fillAmount = fDestPos;
            fDestPos = (float)FindMyObject.I.MotionMng.cCharRoot.nLife / (float)FindMyObject.I.MotionMng.cCharRoot.nMaxLife;
        }


	}
}
