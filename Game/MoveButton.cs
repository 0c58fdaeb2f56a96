/*
 * Turns up to two touches into move and jump input for the local character. During an updating
 * turn, UpdateMoveButton raycasts touches from the UI camera against this button and writes the
 * static nMoveButton. UpdateJumpButton sets the static bJumpClick when a touch begins on the jump
 * button. Being static, both are shared by all instances and readable without a reference. Outside
 * the 4_SingleGame scene, playMode adds stun and gauge checks and points the camera at the local
 * player.
 */
using UnityEngine;

public class MoveButton : MonoBehaviour {        
    //싱글게임인지 NetWork게임인지 구분하기 위한 값
    public bool                playMode;         
    // UI Camera
    public GameObject UICamera;
    // 이동
    public GameObject MoveButtonObject;    
    //이동 버튼
    public static bool bMoveClick = false;
    /// <summary>
    /// The value is 0 for no movement, 1 for left and 2 for right; the side comes from comparing
    /// the touch's world x with this button's x.
    /// </summary>
    public static int nMoveButton = 0;
    //--------------------------------
    // ▶버튼 멀티 액션 수정
    private bool[] bMoveButtonClick;
    //--------------------------------

    
    // 점프
    public GameObject JumpButtonObject;
    /// <summary>
    /// Copied into the jump collider's enabled flag each frame while no jump is pending.
    /// </summary>
    public static bool bJumpBtnShow = true;
    /// <summary>
    /// Once this is set, UpdateJumpButton stops running, and this class never clears it after a
    /// jump registers.
    /// </summary>
    public static bool bJumpClick = false;
    
    public StateGauge MoveGauge;

    void Start()
    {                           
        // playMode is true in every scene except 4_SingleGame; MoveGauge is looked up only then,
        // and every later MoveGauge use is guarded by playMode.
        if (Application.loadedLevelName != "4_SingleGame")
        {
            playMode = true;
        }
        else if (Application.loadedLevelName == "4_SingleGame")
        {
            playMode = false;
        }

        MoveButtonObject = gameObject;
        // Found by name, so the scene needs objects named JumpBtn and 2D Camera, plus MoveGauge in
        // play mode.
        JumpButtonObject = GameObject.Find("JumpBtn");                
        UICamera = GameObject.Find("2D Camera");                                                             
        if (playMode)
        {
            MoveGauge = GameObject.Find("MoveGauge").GetComponent<StateGauge>();                            
        }        
        //--------------------------------
        // ▶버튼 멀티 액션 수정
        bMoveButtonClick = new bool [2];
        //---------------------------------
    }

    void Update()
    {            
        // Input is read only while TurnManager reports an updating turn; otherwise nMoveButton
        // keeps its last value.
        if (TurnManager.I.GetUpdateTurn())
        {                                
            UpdateMoveButton();            

            if (bJumpClick == false)
            {
                UpdateJumpButton();
            }
        }
    }
            
       
    private void UpdateMoveButton()
    {     
        // With no touches at all, movement and both per-touch flags reset, so no direction
        // survives once every finger is lifted.
        if (CTouchManager.touchCount == 0)
        {
            nMoveButton = 0;

            // ▶버튼 멀티 액션 수정
            bMoveButtonClick[0] = false;
            bMoveButtonClick[1] = false;            
        }

        TouchPhaseEnum phase;
                        
        //--------------------------------
        // ▶버튼 멀티 액션 수정
        for (int count = 0; count < 2; count++)
        {
                // Touch slots 0 and 1 are handled in order, so if both set a direction in one
                // frame, slot 1's result wins.
                if (CTouchManager.GetTouchPhase(count, out phase))
            {
                switch (phase)
                {
                    case TouchPhaseEnum.BEGAN:
                        // Records whether this touch started on the button; MOVED and STATIONARY
                        // act only for such touches, so a finger sliding onto the button from
                        // elsewhere never moves the character.
                        bMoveButtonClick[count] = ButtonObjectDownCollider(MoveButtonObject , count);

                        if (playMode)
                        {                    
                            // A stunned player can start a touch on the button without moving, and
                            // later phases keep setting 0 while the stun lasts.
                            if (!MoveGauge.Stun && bMoveButtonClick[count])
                            {                                                                                   
                                CCameraTarget.TargetGame = FindMyObject.I.MeObject;
                                CCameraManager.I.SetFree(false);
                                Vector3 points = (Vector3)CTouchManager.touchCache[count].position;
                                Vector3 world = UICamera.camera.ScreenToWorldPoint(points);
                                // Example: with the button at x 0, a touch at 0.3 gives 2 and a
                                // touch at -0.3 gives 1; an exactly equal x leaves nMoveButton
                                // unchanged.
                                if (world.x > MoveButtonObject.transform.position.x)
                                {
                                    nMoveButton = 2;
                                }
                                if (world.x < MoveButtonObject.transform.position.x)
                                {
                                    nMoveButton = 1;
                                }
                            }


                        }
                        else if (!playMode)
                        {
                            if (bMoveButtonClick[count])
                            {
                                Vector3 points = (Vector3)CTouchManager.touchCache[count].position;
                                Vector3 world = UICamera.camera.ScreenToWorldPoint(points);
                                if (world.x > MoveButtonObject.transform.position.x)
                                {
                                    nMoveButton = 2;
                                }
                                if (world.x < MoveButtonObject.transform.position.x)
                                {
                                    nMoveButton = 1;
                                }
                            }
                        }



                        break;

                    case TouchPhaseEnum.MOVED:
                        if (bMoveButtonClick[count])
                        {
                            if (playMode)
                            {                                
                                bMoveClick = ButtonObjectDownCollider(MoveButtonObject,count);
                                // In play mode, sliding off the button, being stunned or
                                // UIShow.HideShow being false stops movement by setting 0.
                                if (!bMoveClick || MoveGauge.Stun || !UIShow.HideShow)
                                {                             
                                    nMoveButton = 0;
                                }                                                            
                                else if (!MoveGauge.Stun)
                                {
                                    Vector3 points = (Vector3)CTouchManager.touchCache[count].position;
                                    // On each frame of a valid hold, the camera is re-targeted at
                                    // the local player and taken out of free mode.
                                    Vector3 world = UICamera.camera.ScreenToWorldPoint(points);                                     
                                    CCameraTarget.TargetGame = FindMyObject.I.MeObject;
                                    CCameraManager.I.SetFree(false);
                                    
                                    if (world.x > MoveButtonObject.transform.position.x)
                                    {
                                        nMoveButton = 2;
                                    }
                                    if (world.x < MoveButtonObject.transform.position.x)
                                    {
                                        nMoveButton = 1;
                                    }

                                    bMoveClick = ButtonObjectDownCollider(MoveButtonObject,count);  
                                }
                            }
                            else if (!playMode)
                            {
                                // Single play picks the direction before checking the hit, then
                                // clears it if the touch has left the button.
                                Vector3 points = (Vector3)CTouchManager.touchCache[count].position;
                                Vector3 world = UICamera.camera.ScreenToWorldPoint(points);

                                if (world.x > MoveButtonObject.transform.position.x)
                                {
                                    nMoveButton = 2;
                                }
                                if (world.x < MoveButtonObject.transform.position.x)
                                {
                                    nMoveButton = 1;
                                }

                                bMoveClick = ButtonObjectDownCollider(MoveButtonObject, count);
                                if (!bMoveClick)
                                {
                                    nMoveButton = 0;
                                }
                            }
                        }
                        break;

                    case TouchPhaseEnum.STATIONARY:
                        if (bMoveButtonClick[count])
                        {
                            if (playMode)
                            {                                
                                bMoveClick = ButtonObjectDownCollider(MoveButtonObject, count);
                                if (!bMoveClick || MoveGauge.Stun || !UIShow.HideShow)
                                {                                
                                    nMoveButton = 0;
                                }                                                             
                                else if (!MoveGauge.Stun)
                                {                                    
                                    Vector3 points = (Vector3)CTouchManager.touchCache[count].position;
                                    // A finger held still repeats the MOVED checks, so holding the
                                    // button keeps the direction, and a stun takes effect
                                    // mid-hold.
                                    Vector3 world = UICamera.camera.ScreenToWorldPoint(points);
                                    CCameraTarget.TargetGame = FindMyObject.I.MeObject;
                                    CCameraManager.I.SetFree(false);
                                    
                                    if (world.x > MoveButtonObject.transform.position.x)
                                    {
                                        nMoveButton = 2;
                                    }
                                    if (world.x < MoveButtonObject.transform.position.x)
                                    {
                                        nMoveButton = 1;
                                    }
                                    
                                    bMoveClick = ButtonObjectDownCollider(MoveButtonObject, count);                                                                    
                                }
                            }
                            else if (!playMode)
                            {
                                Vector3 points = (Vector3)CTouchManager.touchCache[count].position;
                                Vector3 world = UICamera.camera.ScreenToWorldPoint(points);
                                if (world.x > MoveButtonObject.transform.position.x)
                                {
                                    nMoveButton = 2;
                                }
                                if (world.x < MoveButtonObject.transform.position.x)
                                {
                                    nMoveButton = 1;
                                }

                                bMoveClick = ButtonObjectDownCollider(MoveButtonObject, count);
                                if (!bMoveClick)
                                {
                                    nMoveButton = 0;
                                }
                            }
                        }

                        break;

                    case TouchPhaseEnum.ENDED:   
                        // Only a touch that began on the button clears movement when it ends, so
                        // lifting a second finger elsewhere keeps the first touch's direction.
                        if (bMoveButtonClick[count])
                        {               
                            nMoveButton = 0; 
                        }           
                                                 
                        // Cleared for every ended touch so the slot starts fresh on its next
                        // BEGAN.
                        bMoveButtonClick[count] = false;
                        break;
                }
            }
        }
        //--------------------------------
    }
    

     
    private void UpdateJumpButton()
    {
        // Enables the jump collider from bJumpBtnShow; the caller skips this method while
        // bJumpClick is true, so this check always passes on entry.
        if (bJumpClick == false)
            JumpButtonObject.GetComponent<BoxCollider>().enabled = bJumpBtnShow;

        TouchPhaseEnum phase;
                        
        //--------------------------------
        // ▶버튼 멀티 액션 수정
        for (int count = 0; count < 2; count++)
        {
                if (CTouchManager.GetTouchPhase(count, out phase))
            {
                switch (phase)
                {
                    case TouchPhaseEnum.BEGAN:   
                        // Once one touch registers a jump this frame, the other touch slot is
                        // ignored.
                        if (bJumpClick)
                        {
                            break;
                        }
                        bJumpClick = ButtonObjectDownCollider(JumpButtonObject , count);

                        // A stun cancels the press before anything happens, so the collider stays
                        // enabled and no gauge is spent.
                        if (playMode && MoveGauge.Stun)
                        {
                            bJumpClick = false;
                        }

                        if (bJumpClick)
                        {
                            if(playMode)
                            {
                                if (!MoveGauge.Stun)
                                {                                                                                                                                
                                    CCameraTarget.TargetGame = FindMyObject.I.MeObject;
                                    CCameraManager.I.SetFree(false);
                                    // Disabling the collider makes later raycasts miss the jump
                                    // button until bJumpBtnShow re-enables it on a frame when
                                    // bJumpClick is false.
                                    JumpButtonObject.GetComponent<BoxCollider>().enabled = false;
                                    // Spends move gauge on the jump; single play has no gauge to
                                    // spend.
                                    MoveGauge.JumpDecreaseGauge();
                                }
                            }
                            else if(!playMode)
                            {
                                JumpButtonObject.GetComponent<BoxCollider>().enabled = false;
                            }
                        }
                        break;            
                    case TouchPhaseEnum.ENDED:      
                        break;
                }
            }
        }
        //--------------------------------      
    }
    
    private bool ButtonObjectDownCollider(GameObject button, int count)
    {        
        // Casts from the touch's screen position through the UI camera for up to 1000 units. Only
        // the nearest collider counts, so anything in front of the button blocks the press.
        Ray ray = UICamera.camera.ScreenPointToRay((Vector3)CTouchManager.touchCache[count].position);
                
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 1000))
        {            
            if (hit.collider.gameObject == button)
            {                
                return true;                
            }            
        }
        return false;
    }
}
