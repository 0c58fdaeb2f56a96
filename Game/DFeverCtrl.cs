/*
 * While the game runs, fills the bar from the fever combo and starts fever when it is full, then
 * during fever drains it over the fever time and ends fever when empty.
 */
using UnityEngine;

public class DFeverCtrl : MonoBehaviour {
    public UISprite Slider;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (DObjectCtrlMng.I.eGameState == E_D_GAMESTATE.E_D_GAMESTATE_GAMEING)
        {
            if (!DAdvSceneMng.I.m_bIsFeverMode) // 평상시 모드
            {
                // Each combo adds 0.1, so ten combos reach 1.0 and, unless an item is in use,
                // start fever.
                Slider.fillAmount = DObjectCtrlMng.I.m_nFeverCombo * 0.1f;

                if (Slider.fillAmount >= 1.0f && !DObjectCtrlMng.I.bIsItemUse)
                {
                    DObjectCtrlMng.I.SetFever(true);
                }

            }

            else  // 피버타임
            {
                if (!DGameTimer.I.m_bIsTimerPause)
                {
                    Slider.fillAmount -= Time.deltaTime / DObjectCtrlMng.I.m_fFeverTIme;

                    if (Slider.fillAmount <= 0.0f)
                    {
                        DObjectCtrlMng.I.SetFever(false);
                    }
                }
            }
        }
	}
}
