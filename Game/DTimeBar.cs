/*
 * Sets the slider to the timer value over the default game time while playing, so 30 of 60 gives
 * 0.5, and to zero in any state but start, which leaves it unchanged.
 */
using UnityEngine;
using GameCommon;

public class DTimeBar : MonoBehaviour 
{

    UISlider Slider;
	private void Start()
    {
        Slider = gameObject.GetComponent<UISlider>();
    }

    private void Update()
    {
        if( DObjectCtrlMng.I.eGameState == E_D_GAMESTATE.E_D_GAMESTATE_GAMEING )
        {
            Slider.sliderValue = DGameTimer.I.fTimeValue / DGameTimer.I.DefaultGameTime;
        }
        else if( DObjectCtrlMng.I.eGameState != E_D_GAMESTATE.E_D_GAMESTATE_START)
        {
            Slider.sliderValue = 0.0f;
        }
    }
}
