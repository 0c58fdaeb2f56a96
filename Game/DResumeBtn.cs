using UnityEngine;

public class DResumeBtn : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    /// <summary>
    /// Undoes everything DPauseBtn set, in the same set of steps.
    /// </summary>
    void OnClick()
    {
        DAdvSceneMng.I.PausePopup.SetActiveRecursively(false);
            
        Time.timeScale = 1.0f;

        DGameTimer.I.Resume();

        DGameSoundManager.ResumeBgm();
    }
}
