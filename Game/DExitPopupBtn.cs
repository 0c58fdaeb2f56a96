using UnityEngine;

public class DExitPopupBtn : MonoBehaviour 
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
        // Time scale is set back first because pausing set it to 0, and that would otherwise carry
        // into the loaded scene.
        Time.timeScale = 1;
            
        HEtcMng.I.LoadLevelAsync("7_Adventure");
    }
}
