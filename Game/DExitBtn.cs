using UnityEngine;

public class DExitBtn : MonoBehaviour 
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
        // Setting landscape first and then auto-rotation snaps the screen to landscape while
        // allowing rotation afterwards.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.orientation = ScreenOrientation.AutoRotation;

        HEtcMng.I.eLobbyScene = E_H_3_LOBBYSCENE.E_HMAINMENUSCENE;

        HEtcMng.I.LoadLevelAsync("3_Lobby");
    }
}
