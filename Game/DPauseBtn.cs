using UnityEngine;

public class DPauseBtn : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    void OnClick()
    {
        // Pausing is only allowed during play. Time scale 0 stops physics and scaled motion, and
        // the timer and music are paused separately.
        if (DObjectCtrlMng.I.eGameState == E_D_GAMESTATE.E_D_GAMESTATE_GAMEING)
        {
            Time.timeScale = 0;

            DAdvSceneMng.I.PausePopup.SetActiveRecursively(true);

            DGameTimer.I.Pause();

            DGameSoundManager.PauseBgm();
        }
    }
}
