/*
 * Opens an OK/Cancel exit popup on click, passing the names of the two button handlers to the
 * popup factory. In user-battle and single-play modes the popup appears only while TurnManager
 * reports an updating turn; adventure mode always shows it, nearer the camera at z -5.
 */
using UnityEngine;

public class ExitBtn : MonoBehaviour {
	// ui move
	private UIMoveUpDown UI;
	public BoxCollider BCollider;        
        
    void Start()
    {
        UI = GetComponent<UIMoveUpDown>();
        BCollider = GetComponent<BoxCollider>();       
	}
	
	void Update () {     
	}
        
    void OnClick()
    {
        if(Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_USERBATTLE || Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_SINGLEPLAY)
        {
            if( TurnManager.I.GetUpdateTurn())
            {                     
                CCameraManager.I.OutRoom = false;
                
                GameObject temp = HPrefabMng.I.CreateMessagePopupPrefab(new Vector3(000.0f,000.0f,-1.0f),13,
                -1,false,E_H_POPUPWINDOWTYPE.E_OK_CALCEL,"JGameExitOkBtn","JGameExitCancelBtn");
    
                if(Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_SINGLEPLAY)
                {
                    temp.transform.FindChild("PopupGroup").GetComponent<Animation>().Stop();
                    temp.transform.FindChild("PopupGroup").localScale = Vector3.one;
                    // Single play pauses the game with a zero time scale. Because animation on
                    // scaled time would not advance, the popup's animation is stopped and its
                    // group set straight to full scale, and the music drops to 0.3 volume.
                    Time.timeScale = 0;
                    GameSoundManager.BGM.GetComponent<AudioSource>().volume = 0.3f;
                }                    
            }
        }
        else if(Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_ADVENTURE)
        {
            GameObject temp = HPrefabMng.I.CreateMessagePopupPrefab(new Vector3(0.0f,0.0f,-5.0f),13,
                -1,false,E_H_POPUPWINDOWTYPE.E_OK_CALCEL,"JGameExitOkBtn","JGameExitCancelBtn");
            
        }
    }
}
