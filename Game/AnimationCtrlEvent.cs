/*
 * Plays and stops the Animation on its own GameObject, and runs a set of one-shot actions that
 * create or remove UI prefabs, start turns, switch scenes and play music. Start caches the
 * Animation and BoxCollider and applies fSpeed to every animation state. ChangeAnimation and
 * SetAniSpeed use that cached Animation without checking it, so they need Start to have run first.
 * Most other methods take no argument or a single int or string and no method here calls them.
 * Each one picks what to spawn from shared singleton state (Mng.I.MeUserInfo room settings,
 * TurnManager.I, JGameDataMng.I, ServerFunction.I.UseNetwork) and asks Mng.I or HPrefabMng.I to do
 * it.
 */
using UnityEngine;

public class AnimationCtrlEvent : MonoBehaviour 
{
    /// <summary>
    /// Set once in Start. ChangeAnimation and SetAniSpeed use it with no null check, so calling
    /// them before Start, or on an object with no Animation component, throws a
    /// NullReferenceException.
    /// </summary>
    Animation AnimationScript;

	/// <summary>
	/// Stays null if the object has no BoxCollider. SetBoxColliderState then does nothing instead
	/// of failing.
	/// </summary>
	BoxCollider BoxColl = null;

	/// <summary>
	/// Applied once in Start. Changing it later has no effect unless SetAniSpeed is called again.
	/// </summary>
	public float fSpeed = 1.0f;

	// Use this for initialization
	void Start () 
	{
		// Cached here so later calls don't repeat the component lookup. AnimationStop repeats it
		// only when this is still null.
		AnimationScript = this.transform.GetComponent<Animation>();

		// Must come after the Animation is cached, because SetAniSpeed enumerates that component.
		SetAniSpeed( fSpeed );

		// Looked up after the speed is set. The order between the two does not matter, as neither
		// step uses the other's result.
		BoxColl = this.transform.GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}


    /// <summary>
    /// Plays the clip with this name through the cached Animation. It depends on Start having
    /// filled AnimationScript.
    /// </summary>
    public void ChangeAnimation(string sAniName)
    {
        AnimationScript.Play( sAniName );
    }


	/// <summary>
	/// The parameter hides the field of the same name, so the field keeps its old value. For
	/// example, SetAniSpeed(0.5f) halves the playback rate of every state, while fSpeed still reads
	/// 1.0.
	/// </summary>
	public void SetAniSpeed(float fSpeed)
	{
        // Enumerating an Animation yields its AnimationState objects, so every clip on the
        // component at the time of the call gets the new speed.
        foreach (AnimationState anim in AnimationScript)
		{
			anim.speed = fSpeed;
        }        
	}


	//--------------------------★--------------------------
	// Desc : 일시정지.
	//--------------------------★--------------------------
	public void AnimationStop()
	{
		// AnimationStop can run before Start (for example when called from the Inspector), so the
		// reference is fetched on demand here.
		if( AnimationScript == null ) //인스펙터 수준에서 호출시 레퍼런스가 없다고 에러가 나는걸 방지하기위해 체크.
			AnimationScript = this.transform.GetComponent<Animation>();

		// Stop with no argument stops every animation on the component, not only the current clip.
		AnimationScript.Stop();
	}

//--------------------------★--------------------------
// 예외처리
//--------------------------★--------------------------
private void DestroyCurrentGameObject()
{
}

    //--------------------------★--------------------------
    //Desc : 팝업창 제거(유저배틀에서 CreateRoom 인스터스 제거)
    //--------------------------★--------------------------
    void UserOnDestroyInUpdateCreateRoomInfo()
    {        
    }

    //--------------------------★--------------------------
    //Desc : 퀵파인드 생성
    //--------------------------★--------------------------
    void CreateQuickFindPrefab()
    {
        // Spawns the lobby QuickFind prefab through Mng.I. Unlike the HPrefabMng calls further
        // down, this call takes a folder path and two float values.
        Mng.I.CreatePrefab("QuickFindScene_QuickFind", "Prefabs/Lobby/", "QuickFind_Offset", 0.0f, 1.5f, null);
    }

    //--------------------------★--------------------------
    // Desc : 방생성 프리팹 생성.
    //--------------------------★--------------------------
    private void CreateRoomGroundPrefab()
    {
        // Application.loadedLevel is the build index of the scene now loaded. The room prefab is
        // created only while the scene at index 2 is active; in any other scene the call does
        // nothing.
        if (Application.loadedLevel == 2)
        {
            Mng.I.CreatePrefab("4_RoomMenu", "Prefabs/Game/", "Room_Offset", 0.0f, 1.5f, null);
        }
        
    }

    //--------------------------★--------------------------
    // Desc : 게임 리절트 팝업.
    //--------------------------★--------------------------
    private void CreateResultPopupPrefab()
    {
        // Creates the result popup through Mng.I from the Game/ResultScene folder. It uses the
        // same folder as the result text prefabs below.
        Mng.I.CreatePrefab("2_ResultScene", "Prefabs/Eltetro/Game/ResultScene/", "Result_popup", 0, 1.5f, null);
    }

    /// <summary>
    /// Creates one result banner. In team play it picks the Win or Lose text by comparing the
    /// winning team with the team colour on the local player's UserInfo. In solo play it always
    /// uses the Solo text. Any other eOneTeam value creates nothing.
    /// </summary>
    private void CreateResultTextPrefab()
    {
        // 팀전 일때
        if (Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_TEAMPLAY)
        {
            // 내팀이 이기면 블루팀 글씨
            if (TurnManager.I.WinTeam == FindMyObject.I.MeObject.GetComponent<UserInfo>().eTeamColor)
            {
                // The local player's team won.
                Mng.I.CreatePrefab("2_ResultScene", "Prefabs/Eltetro/Game/ResultScene/", "Result_text(Win)", 0, 1.5f, null);
            }
            
            // 내팀이 지면 레드팀 글씨
            else if (TurnManager.I.WinTeam != FindMyObject.I.MeObject.GetComponent<UserInfo>().eTeamColor)
            {
                // This else-if condition is always true when it is reached, so it works as a plain
                // else for the losing side.
                Mng.I.CreatePrefab("2_ResultScene", "Prefabs/Eltetro/Game/ResultScene/", "Result_text(Lose)", 0, 1.5f, null);
            }   
        }
        // 개인전 일때
        else if (Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_SOLOPLAY)
        {
            // Solo games have no win/lose split, so a single neutral text is shown.
            Mng.I.CreatePrefab("2_ResultScene", "Prefabs/Eltetro/Game/ResultScene/", "Result_text(Solo)", 0, 1.5f, null);
        }
    }


    //--------------------------★--------------------------
    // Desc : 실제 턴 변경.
    //--------------------------★--------------------------
    private void WaitChangeTurn()
    {         
        // Turn updates are switched on before the timer and camera setup below, for both network
        // and offline play.
        TurnManager.I.SetUpdateTurn(true);
        
        // 가장 처음 턴의 시작부분.
        if (ServerFunction.I.UseNetwork && PhotonNetwork.room != null)
        {
            // Both enum values are cast to int and compared as numbers.
            if ((int)Mng.I.MeUserInfo.cRoomInfo.eTurnTime == (int)E_TT.E_INDIVIDUAL)
            {
                // Only the client whose nMaster is 1 starts the turn timer, so the timer is
                // started once rather than once per player.
                if (Mng.I.MeUserInfo.nMaster == 1)
                {
                    // TurnTime is only called from inside these three checks.
                    ServerFunction.I.TurnTime();
                }
            }
            
        }   

        // The camera always targets the first entry of AllTeamPlayer, whoever's turn it is. An
        // empty list makes this throw.
        CCameraTarget.TargetGame = TurnManager.I.AllTeamPlayer[0];
        
        //다른사람
        if (TurnManager.I.GetNowTurn() != FindMyObject.I.MeObject)
        {
            CCameraManager.I.SetFree(false);            
        }

        //내턴일때
        else if (TurnManager.I.GetNowTurn() == FindMyObject.I.MeObject)
        {
            // On the local player's turn the camera is locked too, but it also zooms in and the
            // turn banner is added.
            CCameraManager.I.SetFree(false);
            // Zoom jumps straight to MaxZoom. After StartPhase's individual-mode setup, MinZoom
            // and MaxZoom are both 20, so curzoom becomes 20.
            CCameraManager.I.curzoom = CCameraManager.I.MaxZoom;
			// Shows the YourTurn banner under 4_CenterIn[GameScene]. It appears only on the local
			// player's turn.
			HPrefabMng.I.CreatePrefab( "4_CenterIn[GameScene]", E_H_RESOURCELOAD.E_CURRENTSCENE, "UI/Center_Offset_GameScene(YourTurn)", -1f , string.Empty, string.Empty );
        }
    }


	// 페이즈 초기화
	void StartPhase()
	{
		// 개인전
		if ((int)Mng.I.MeUserInfo.cRoomInfo.eTurnTime == (int)E_TT.E_INDIVIDUAL)
		{
			// With individual turn time, the network path starts the Photon room game and turn and
			// stops the Photon turn timer. The offline path starts the local JGameTimer instead.
			if (ServerFunction.I.UseNetwork == true)
			{
				// PhotonNetwork.room is used here without the null check that WaitChangeTurn does.
				// A network game that is not in a room throws at this point.
				PhotonNetwork.room.GameStart();
				PhotonNetwork.room.GameTurn();
				// The network path stops the Photon turn timer right after starting the turn,
				// while the offline path turns its timer on.
				PhotonTimer.SetTurnTimeStop(true);
				
			}
			else if (ServerFunction.I.UseNetwork == false)
			{
				// TimerOn is set before InitTurn, so the local timer is running when the first
				// turn is initialised.
				JGameTimer.I.TimerOn = true;
				JGameTimer.I.InitTurn();
			}
            
			// The camera is locked and the zoom is pinned, because MinZoom equals MaxZoom at 20.
			// This happens only in individual turn-time mode.
			CCameraManager.I.SetFree(false);
			CCameraManager.I.MinZoom = 20;
			CCameraManager.I.MaxZoom = 20;
			// OutRoom is only set in this branch. Other turn-time modes leave it unchanged.
			CCameraManager.I.OutRoom = true;
		}

        // Runs for every turn-time mode. Modes other than individual skip only the timer and
        // camera setup above.
        WaitChangeTurn();
	}

	//--------------------------★--------------------------
	// Desc : 서든데스모드 (화살표 방향을 바꿔줌)
	//--------------------------★--------------------------
	private void SuddenPhase()
	{
		// Removes any existing SuddenApply banner clone first, so calling this more than once
		// still leaves one banner. "(Clone)" is the suffix Unity adds to objects made by
		// Instantiate.
		HPrefabMng.I.DestroyPrefab( "UI/Center_Offset_GameScene(SuddenApply)(Clone)" );
		// Recreates the banner in the same parent used for the YourTurn banner.
		HPrefabMng.I.CreatePrefab( "4_CenterIn[GameScene]", E_H_RESOURCELOAD.E_CURRENTSCENE, "UI/Center_Offset_GameScene(SuddenApply)", -1f, string.Empty, string.Empty );
	}

    //--------------------------★--------------------------
    // Desc : 유닛 생성
    //--------------------------★--------------------------
    void CreateUnit()
    {
        //Use In Loading Characters
        if (!GameObject.Find("Director").GetComponent<FindMyObject>().enabled)
        {
            // Turns on the FindMyObject component on the object named Director. GameObject.Find
            // returns null when no object has that name, and the GetComponent call then throws.
            GameObject.Find("Director").GetComponent<FindMyObject>().enabled = true;
        }
    }

    //--------------------------★--------------------------
    // Desc : 프리팹 제거.
    //--------------------------★--------------------------
    void DestroyPrefab(string sPrefabName)
    {
		// Passes the name straight to HPrefabMng, which does the lookup and removal.
		HPrefabMng.I.DestroyPrefab( sPrefabName );
    }


    void DestroyThisPrefab()
    {
        // The same object is handed first to Mng.I and then to HPrefabMng.I.
        Mng.I.DestroyPrefab(gameObject);
		HPrefabMng.I.DestroyPrefab( gameObject );
    }


	//애니매이션 실행 및 전투씬 캐릭터에 박스 콜라이더 컸다 껐다
	public void SetBoxColliderState(int nEnable)
	{
		// BoxColl is null when Start has not run or the object has no BoxCollider. In that case
		// the call does nothing.
		if( BoxColl != null )
		{
			// An int flag is used instead of a bool. Only 1 enables the collider; 0 or any other
			// value, such as 2 or -1, disables it.
			if( nEnable == 1 )
			{
                BoxColl.enabled = true;
			}
			else
			{
				BoxColl.enabled = false;
			}
		}
	}
	

    // QuatanixKart Bgm
    void GameBgmPlay()
    {
        // The room's map number selects the background music track.
        int nMapNum = Mng.I.MeUserInfo.cRoomInfo.nMapNum;

        // Maps 0 to 5 each have their own track. Any other number, including a negative one, falls
        // back to the map 1 track, not the map 0 track.
        switch (nMapNum)
        {
            case 0: GameSoundManager.PlayBgm(E_BGM_GAME.E_BGM_MAP0); break;
            case 1: GameSoundManager.PlayBgm(E_BGM_GAME.E_BGM_MAP1); break;
            case 2: GameSoundManager.PlayBgm(E_BGM_GAME.E_BGM_MAP2); break;
            case 3: GameSoundManager.PlayBgm(E_BGM_GAME.E_BGM_MAP3); break;
            case 4: GameSoundManager.PlayBgm(E_BGM_GAME.E_BGM_MAP4); break;
            case 5: GameSoundManager.PlayBgm(E_BGM_GAME.E_BGM_MAP5); break;
            default: GameSoundManager.PlayBgm(E_BGM_GAME.E_BGM_MAP1); break;
        };
    }


	//--------------------------★--------------------------
	// Desc : 씬체인지
	//--------------------------★--------------------------
	void ChangeScene( string name )
	{
        // Online, asking for "6_Result" does not load a scene here. It sets the loading state to 2
        // and removes the local player's networked object through PhotonNetwork.Destroy. Every
        // other name, and any name when offline, is loaded asynchronously by name.
        if ( ServerFunction.I.UseNetwork && name == "6_Result" )
        {
            // The state is set before the player object is destroyed.
            Mng.I.MeUserInfo.SetGameStartLoading(2);
            PhotonNetwork.Destroy(FindMyObject.I.MeObject);
        }
        else
        {
            HEtcMng.I.LoadLevelAsync(name);
        }       
	}



    //--------------------------★--------------------------
    // Desc : 리절트 씬 기본 프리팹
    //--------------------------★--------------------------
    void ResultSceneStyle( int num )
    {
        // num picks a layout. 0 creates only the Style4 info panel. 1 creates Style1 with
        // PlayerInfo, Layout and MVP. 2 creates Style2 with PlayerInfo, Layout and GetItem. Any
        // other value creates nothing.
        switch (num)
        {
            case 0:
                HPrefabMng.I.CreatePrefab("3_CenterLeft", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCenterLeft_Offset(ResultInfo_Style4)", -1f, string.Empty, string.Empty);
                break;
            case 1:
                HPrefabMng.I.CreatePrefab("3_CenterLeft", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCenterLeft_Offset(ResultInfo_Style1)", -1f, string.Empty, string.Empty);
                HPrefabMng.I.CreatePrefab("3_CenterLeft", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCenterLeft_Offset(PlayerInfo)", -1f, string.Empty, string.Empty);
                HPrefabMng.I.CreatePrefab("6_BottomLeft", E_H_RESOURCELOAD.E_CURRENTSCENE, "JBottomLeft_Offset(Layout)", -1f, string.Empty, string.Empty);
                HPrefabMng.I.CreatePrefab("6_BottomLeft", E_H_RESOURCELOAD.E_CURRENTSCENE, "JBottomLeft_Offset(MVP)", -1f, string.Empty, string.Empty);
                break;
            case 2:
                HPrefabMng.I.CreatePrefab("3_CenterLeft", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCenterLeft_Offset(ResultInfo_Style2)", -1f, string.Empty, string.Empty);
                HPrefabMng.I.CreatePrefab("3_CenterLeft", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCenterLeft_Offset(PlayerInfo)", -1f, string.Empty, string.Empty);
                HPrefabMng.I.CreatePrefab("6_BottomLeft", E_H_RESOURCELOAD.E_CURRENTSCENE, "JBottomLeft_Offset(Layout)", -1f, string.Empty, string.Empty);
                HPrefabMng.I.CreatePrefab("6_BottomLeft", E_H_RESOURCELOAD.E_CURRENTSCENE, "JBottomLeft_Offset(GetItem)", -1f, string.Empty, string.Empty);
                break;
        }
    }

    //--------------------------★--------------------------
    // Desc : 게임 결과 타이틀
    //--------------------------★--------------------------
    void ResultSceneTitle()
    {
        //스토리모드
        if (Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_KART)
        {            
            // Win (블루가이즈가 이겼을때.)
            if (TurnManager.I.WinTeam == E_TEAMCOLOR.E_BLUE)
            {
                HPrefabMng.I.CreatePrefab("02_TopLeft_Offset(Winner)", E_H_RESOURCELOAD.E_CURRENTSCENE, "JTopLeft_Offset(Winner)", -1f, string.Empty, string.Empty);
            }              
            // LOSE (레드가이즈가 이김)
            else if (TurnManager.I.WinTeam == E_TEAMCOLOR.E_RED)
            {
                HPrefabMng.I.CreatePrefab("01_TopLeft_Offset(Loser)", E_H_RESOURCELOAD.E_CURRENTSCENE, "JTopLeft_Offset(Loser)", -1f, string.Empty, string.Empty);
            }
        }
		//유저배틀 모드
        else if (Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_USERBATTLE)
        {
			// 개인전일때
			if (Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_SOLOPLAY)
            {
                HPrefabMng.I.CreatePrefab("03_TopLeft_Offset(Result)", E_H_RESOURCELOAD.E_CURRENTSCENE, "JTopLeft_Offset(Result)", -1f, string.Empty, string.Empty);
            }
			// 팀전일때
            else if (Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_TEAMPLAY)
            {
                // 승리
                if (TurnManager.I.WinTeam == Mng.I.MeUserInfo.eTeamColor)
                {
                    HPrefabMng.I.CreatePrefab("02_TopLeft_Offset(Winner)", E_H_RESOURCELOAD.E_CURRENTSCENE, "JTopLeft_Offset(Winner)", -1f, string.Empty, string.Empty);
                }
                // 패배
                else if (TurnManager.I.WinTeam != Mng.I.MeUserInfo.eTeamColor)
                {
                    HPrefabMng.I.CreatePrefab("01_TopLeft_Offset(Loser)", E_H_RESOURCELOAD.E_CURRENTSCENE, "JTopLeft_Offset(Loser)", -1f, string.Empty, string.Empty);
                }
            }
		}
    }



    //--------------------------★--------------------------
    // Desc : 리절트 씬 결과
    //--------------------------★--------------------------
    void ResultSceneResultInfo(int index)
    {
        // Each call creates one element, chosen by index. Indices 0-7 are the normal result, 8-13
        // the mission stats, 14-21 clear/revival/attack/total, 22-28 the rank screen and 29-32
        // coins and points. 4-7 and 18-21 create the same prefabs. 27 does nothing, and any value
        // outside 0-32 does nothing.
        switch (index)
        {            
            // -------------Battle_Result_Normal---------------

            // Win
            case 0:
                // Label and number prefabs come in consecutive index pairs, so stepping the index
                // shows a caption and then its value.
                HPrefabMng.I.CreatePrefab("00_Offset_WinLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(WinLabel)", -1f, string.Empty, string.Empty);
                break;
            case 1:
                HPrefabMng.I.CreatePrefab("00_Offset_WinNumLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(WinNumLabel)", -1f, string.Empty, string.Empty);
                break;
            // HP
            case 2:
                HPrefabMng.I.CreatePrefab("01_Offset_HPLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(HPLabel)", -1f, string.Empty, string.Empty);
                break;
            case 3:
                HPrefabMng.I.CreatePrefab("01_Offset_HPNumLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(HPNumLabel)", -1f, string.Empty, string.Empty);
                break;
            // Attack
            case 4:
                HPrefabMng.I.CreatePrefab("02_Offset_AttackLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(AttackLabel)", -1f, string.Empty, string.Empty);
                break;
            case 5:
                HPrefabMng.I.CreatePrefab("02_Offset_AttackNumLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(AttackNumLabel)", -1f, string.Empty, string.Empty);
                break;
            // Total
            case 6:
                HPrefabMng.I.CreatePrefab("03_Offset_TotalLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(TotalLabel)", -1f, string.Empty, string.Empty);
                break;
            case 7:
                HPrefabMng.I.CreatePrefab("03_Offset_TotalNumLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(TotalNumLabel)", -1f, string.Empty, string.Empty);
                break;

            // ---------------Battle_Result_Mission----------------

            // Game Rank
            case 8:
                // Game rank label. The number follows at index 9.
                HPrefabMng.I.CreatePrefab("00_Offset_GameRank", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(GameRank)", -1f, string.Empty, string.Empty);
            break;
            case 9:
                HPrefabMng.I.CreatePrefab("00_Offset_GameRankNum", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(GameRankNum)", -1f, string.Empty, string.Empty);
                break;
            // Kill
            case 10:
                HPrefabMng.I.CreatePrefab("01_Offset_Kill", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(Kill)", -1f, string.Empty, string.Empty);
                break;
            case 11:
                HPrefabMng.I.CreatePrefab("01_Offset_KillNum", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(KillNum)", -1f, string.Empty, string.Empty);
                break;
            // Damage
            case 12:
                HPrefabMng.I.CreatePrefab("02_Offset_Damage", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(Damage)", -1f, string.Empty, string.Empty);
                break;
            case 13:
                HPrefabMng.I.CreatePrefab("02_Offset_DamageNum", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(DamageNum)", -1f, string.Empty, string.Empty);
                break;

            // -------------Battle_Result_Mission----------------

            // Clear
            case 14:
                HPrefabMng.I.CreatePrefab("00_Offset_ClearLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(ClearLabel)", -1f, string.Empty, string.Empty);
                break;
            case 15:
                HPrefabMng.I.CreatePrefab("00_Offset_ClearNumLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(ClearNumLabel)", -1f, string.Empty, string.Empty);
                break;
            // Revival
            case 16:
                HPrefabMng.I.CreatePrefab("01_Offset_RevivalLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(RevivalLabel)", -1f, string.Empty, string.Empty);
                break;
            case 17:
                HPrefabMng.I.CreatePrefab("01_Offset_RevivalNumLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(RevivalNumLabel)", -1f, string.Empty, string.Empty);
                break;
            // Attack
            case 18:
                HPrefabMng.I.CreatePrefab("02_Offset_AttackLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(AttackLabel)", -1f, string.Empty, string.Empty);
                break;
            case 19:
                HPrefabMng.I.CreatePrefab("02_Offset_AttackNumLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(AttackNumLabel)", -1f, string.Empty, string.Empty);
                break;
            // Total
            case 20:
                HPrefabMng.I.CreatePrefab("03_Offset_TotalLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(TotalLabel)", -1f, string.Empty, string.Empty);
                break;
            case 21:
                HPrefabMng.I.CreatePrefab("03_Offset_TotalNumLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(TotalNumLabel)", -1f, string.Empty, string.Empty);
                break;

            // ----------------Battle_Result_Rank---------------

            // Bar
            case 22:
                // Rank screen: the point label, bar and point number use three separate indices.
                HPrefabMng.I.CreatePrefab("00_Offset_PointLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(Battle_PointLabel)", -1f, string.Empty, string.Empty);
                break;
            case 23:
                HPrefabMng.I.CreatePrefab("00_Offset_BarSprite", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(Battle_BarSprite)", -1f, string.Empty, string.Empty);
                break;
            case 24:
                HPrefabMng.I.CreatePrefab("00_Offset_PointNumLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(Battle_PointNumLabel)", -1f, string.Empty, string.Empty);
                break;
            // Gold
            case 25:
                // Case 25 fills the two ranking rows that are not the local player's. "First" and
                // "Third" are just the upper and lower of those two rows.
                GameObject FirstRank = null;
                GameObject ThirdRank = null;
                JBattleRankInfo FirstRankInfo = null;
                JBattleRankInfo ThirdRankInfo = null;
                int nFirst = -1;
                int nThird = -1;
                // RankDataPos is the row the local player sits in (case 26 puts Me at Top, Middle
                // or Bottom for 0, 1 or 2). Here the other two rows get other players. For
                // example, RankDataPos 1 puts RankData[0] in Top and RankData[2] in Bottom.
                switch (JGameDataMng.I.RankDataPos)
                {
                    //1, 3위에 Gold
                    case 0:
                        FirstRank = HPrefabMng.I.CreatePrefab("02_Offset_RankInfoMiddle", E_H_RESOURCELOAD.E_CURRENTSCENE,
                        "JCenterLeft_Offset(Battle_RankInfo)", -1f, "JCenterLeft_Offset(Battle_RankInfo)Middle", string.Empty);
                        ThirdRank = HPrefabMng.I.CreatePrefab("03_Offset_RankInfoBottom", E_H_RESOURCELOAD.E_CURRENTSCENE,
                        "JCenterLeft_Offset(Battle_RankInfo)", -1f, "JCenterLeft_Offset(Battle_RankInfo)Bottom", string.Empty);
                        // With the player at the top, the rows below show RankData entries 1 and
                        // 2.
                        nFirst = 1;
                        nThird = 2;
                        break;
                    //2, 3위에 Gold
                    case 1:
                        FirstRank = HPrefabMng.I.CreatePrefab("01_Offset_RankInfoTop", E_H_RESOURCELOAD.E_CURRENTSCENE,
                        "JCenterLeft_Offset(Battle_RankInfo)", -1f, "JCenterLeft_Offset(Battle_RankInfo)Top", string.Empty);
                        ThirdRank = HPrefabMng.I.CreatePrefab("03_Offset_RankInfoBottom", E_H_RESOURCELOAD.E_CURRENTSCENE,
                        "JCenterLeft_Offset(Battle_RankInfo)", -1f, "JCenterLeft_Offset(Battle_RankInfo)Bottom", string.Empty);
                        nFirst = 0;
                        nThird = 2;
                        break;
                     //1, 2위에 Gold   
                    case 2:
                        FirstRank = HPrefabMng.I.CreatePrefab("01_Offset_RankInfoTop", E_H_RESOURCELOAD.E_CURRENTSCENE,
                        "JCenterLeft_Offset(Battle_RankInfo)", -1f, "JCenterLeft_Offset(Battle_RankInfo)Top", string.Empty);
                        ThirdRank = HPrefabMng.I.CreatePrefab("02_Offset_RankInfoMiddle", E_H_RESOURCELOAD.E_CURRENTSCENE,
                        "JCenterLeft_Offset(Battle_RankInfo)", -1f, "JCenterLeft_Offset(Battle_RankInfo)Middle", string.Empty);
                        nFirst = 0;
                        nThird = 1;
                        break;
                }
                // If RankDataPos is outside 0-2, no prefab was created and FirstRank is still
                // null, so this throws.
                FirstRankInfo = FirstRank.GetComponent<JBattleRankInfo>();
                ThirdRankInfo = ThirdRank.GetComponent<JBattleRankInfo>();
                // Both rows are marked as another player's entry, in contrast to the Me prefab
                // from case 26.
                FirstRankInfo.eWho = E_WHO.E_OTHER;
                ThirdRankInfo.eWho = E_WHO.E_OTHER;
                // The indices go up to 2, so RankData must hold an entry at each index chosen
                // above. For RankDataPos 0 or 1 that means at least three entries.
                FirstRankInfo.RankingData = JGameDataMng.I.RankData[nFirst];
                ThirdRankInfo.RankingData = JGameDataMng.I.RankData[nThird];
                break;
            // Me
            case 26:
                // Places the local player's row at the slot the other rows left empty. Any other
                // value creates nothing.
                switch (JGameDataMng.I.RankDataPos)
                {
                    case 0:
                        HPrefabMng.I.CreatePrefab("01_Offset_RankInfoTop", E_H_RESOURCELOAD.E_CURRENTSCENE,
                        "JCenterLeft_Offset(Battle_RankInfoMe)", -1f, "JCenterLeft_Offset(Battle_RankInfo)Top", string.Empty);
                        break;
                    case 1:
                        HPrefabMng.I.CreatePrefab("02_Offset_RankInfoMiddle", E_H_RESOURCELOAD.E_CURRENTSCENE,
                        "JCenterLeft_Offset(Battle_RankInfoMe)", -1f, "JCenterLeft_Offset(Battle_RankInfo)Middle", string.Empty);
                        break;
                    case 2:
                        HPrefabMng.I.CreatePrefab("03_Offset_RankInfoBottom", E_H_RESOURCELOAD.E_CURRENTSCENE,
                        "JCenterLeft_Offset(Battle_RankInfoMe)", -1f, "JCenterLeft_Offset(Battle_RankInfo)Bottom", string.Empty);
                        break;
                }
                break;
            //EXP
            case 27:
                break;
            // Rank Title
            case 28:
                // Rank title label, shown separately from the rows above.
                HPrefabMng.I.CreatePrefab("05_Offset_RankTitleLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(Battle_RankTitleLabel)", -1f, string.Empty, string.Empty);
                break;

            // 코인정보 저장
            case 29:
                // Coin display for the result screen.
                HPrefabMng.I.CreatePrefab("01_Offset_Coin", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(Coin)", -1f, string.Empty, string.Empty);
                break;
            // 랭크포인트
            case 30:
                HPrefabMng.I.CreatePrefab("02_Offset_Point", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(RankPoint)", -1f, string.Empty, string.Empty);
                break;
            // 현재 토탈 랭크 포인트
            case 31:
                HPrefabMng.I.CreatePrefab("03_Offset_TotalPoint", E_H_RESOURCELOAD.E_CURRENTSCENE,
                    "JCenterLeft_Offset(TotalRank)", -1f, string.Empty, string.Empty);
                break;
            // 토탈 포인트에 +포인트
            case 32:
                // Starts the count-up on an existing TotalRankLabel. If no object has that name,
                // Find returns null and this throws.
                GameObject.Find("TotalRankLabel").GetComponent<JTotalRankPoint>().StartRankCount();
                break;
        }
    }

    //--------------------------★--------------------------
    // Desc : 리절트 씬 빨간색코인.
    //--------------------------★--------------------------
    void ResultSceneCoinInfo()
    {
        // Uses -10f where most calls here pass -1f, under the same 8_BottomRight parent as the
        // button and character info.
        HPrefabMng.I.CreatePrefab("8_BottomRight", E_H_RESOURCELOAD.E_CURRENTSCENE, "JBottomRight_Offset(CoinInfo)", -10f, string.Empty, string.Empty);
    }
    //--------------------------★--------------------------
    // Desc : 리절트 씬 코인숫자.
    //--------------------------★--------------------------
    void ResultSceneCoinLabel()
    {
        // Coin number label under its own Offset_CoinLabel parent.
        HPrefabMng.I.CreatePrefab("Offset_CoinLabel", E_H_RESOURCELOAD.E_CURRENTSCENE, "JBottomRight_Offset(CoinLabel)", -1f, string.Empty, string.Empty);
    }
    //--------------------------★--------------------------
    // Desc : 리절트 씬 캐릭터 정보
    //--------------------------★--------------------------
    void ResultSceneCharInfo()
    {
        // Character info panel under 8_BottomRight, created with -10f like the coin info.
        HPrefabMng.I.CreatePrefab("8_BottomRight", E_H_RESOURCELOAD.E_CURRENTSCENE, "JBottomRight_Offset(CharInfo)", -10f, string.Empty, string.Empty);
    }
    //--------------------------★--------------------------
    // Desc : 리절트 씬 Exp추가
    //--------------------------★--------------------------    
    void ResultSceneAddExp()
    {
        // At level 20 or above nothing is added, so no experience gain is shown.
        if (JGameDataMng.I.level < 20)
        {
            // Without a level-up the label shows the experience after the gain over the amount
            // needed. For example, CurLevelExp 120, GetExp 30 and CurLevelNextExp 200 give "150 /
            // 200". On a level-up the label keeps its text, but the add prefab is still created.
            if (!JGameDataMng.I.LevelUp)
            {
                // ExpLabel is reached through the class, not an instance, so it must already point
                // to a label when this runs.
                DBottomRight_CharInfo.ExpLabel.text = (JGameDataMng.I.CurLevelExp + JGameDataMng.I.GetExp) + " / " + JGameDataMng.I.CurLevelNextExp;
            }
            HPrefabMng.I.CreatePrefab("Offset_AddLabel", E_H_RESOURCELOAD.E_CURRENTSCENE, "JBottomRight_Offset(AddExp)", -1f, string.Empty, string.Empty);
        }
    }
    //--------------------------★--------------------------
    // Desc : 리절트 씬 티켓버튼
    //--------------------------★--------------------------
    void ResultSceneTicketBtn()
    {
        // Ticket button in the bottom-left corner of the result screen.
        HPrefabMng.I.CreatePrefab("Offset_BottomLeft_Button", E_H_RESOURCELOAD.E_CURRENTSCENE, "JBottomLeft_Offset(TicketButton)", -1f, string.Empty, string.Empty);
    }
	
    //--------------------------★--------------------------
    // Desc : 리절트 씬 확인버튼
    //--------------------------★--------------------------
    void ResultSceneConfirmBtn()
    {
        // Offline play gets the plain confirm button and network play gets the (UB) variant. Both
        // go under the same parent.
        if (ServerFunction.I.UseNetwork == false)
        {
            HPrefabMng.I.CreatePrefab("8_BottomRight", E_H_RESOURCELOAD.E_CURRENTSCENE, "JBottomRight_Offset(Button)", -1f, string.Empty, string.Empty);
        }
        else if (ServerFunction.I.UseNetwork == true)
        {
            HPrefabMng.I.CreatePrefab("8_BottomRight", E_H_RESOURCELOAD.E_CURRENTSCENE, "JBottomRight_Offset(Button)(UB)", -1f, string.Empty, string.Empty);
        }
    }

    //--------------------------★--------------------------
    // Desc : 리절트 씬 페이스북버튼
    //--------------------------★--------------------------

    void ResultSceneFaceBookBtn()
    {
        // Facebook button in the top-right corner of the result screen.
        HPrefabMng.I.CreatePrefab("2_TopRight", E_H_RESOURCELOAD.E_CURRENTSCENE, "JTopRight_Offset(FacebookButton)", -1f, string.Empty, string.Empty);
    }
	
    //--------------------------★--------------------------
    // Desc : 리절트 씬 보상아이템
    //--------------------------★--------------------------
    void ResultSceneShowItem()
    {
        // The same SkillItem prefab is created three times, once per slot parent. Each copy gets
        // its own SkillItemSlot name so the three can be told apart.
        HPrefabMng.I.CreatePrefab("JBottomLeft_Offset(Slot0)", E_H_RESOURCELOAD.E_CURRENTSCENE, "JBottomLeft_Offset(SkillItem)", -1f, "SkillItemSlot0", string.Empty);
        HPrefabMng.I.CreatePrefab("JBottomLeft_Offset(Slot1)", E_H_RESOURCELOAD.E_CURRENTSCENE, "JBottomLeft_Offset(SkillItem)", -1f, "SkillItemSlot1", string.Empty);
        HPrefabMng.I.CreatePrefab("JBottomLeft_Offset(Slot2)", E_H_RESOURCELOAD.E_CURRENTSCENE, "JBottomLeft_Offset(SkillItem)", -1f, "SkillItemSlot2", string.Empty);
    }


    /// <summary>
    /// Always loads asynchronously by name. Unlike ChangeScene, it has no network special case for
    /// the result scene.
    /// </summary>
    void LoadingEndChageScene(string SceneName)
    {
        HEtcMng.I.LoadLevelAsync(SceneName);       
    }
    //--------------------------★--------------------------
    // Desc : 배틀로딩 기본 프리팹들
    //--------------------------★--------------------------
    void LoadingBattleBasic()
    {
        // Shared battle-loading backdrop, divider, both character panels, loading label and map
        // info.
        HPrefabMng.I.CreatePrefab("4_Center_BG", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_Center_Offset(VSColorBG)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("4_Center", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_Center_Offset(Divide)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("6_BottomLeft", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_BottomLeft_Offset(CharInfo)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("8_BottomRight", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_BottomRight_Offset(CharInfo)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("Bottom_BattleOffset_LoadingLabel", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_Bottom_Offset(LoadingLabel)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("1_Top", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_Top_Offset(MapInfo)", -1f, string.Empty, string.Empty);
    }
    //--------------------------★--------------------------
    // Desc : 배틀로딩 Unity_Chan과Sonic의 캐릭터이미지들
    //--------------------------★--------------------------
    void LoadingBattle()
    {
        // Left and right character backgrounds and mini portraits, plus the VS mark in the centre.
        HPrefabMng.I.CreatePrefab("3_CenterLeft_BG", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_CenterLeft_Offset(Char)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("5_CenterRight_BG", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_CenterRight_Offset(Char)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("Offset_CenterLeft_BattleChar", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_CenterLeft_Offset(MiniChar)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("Offset_CenterRight_BattleChar", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_CenterRight_Offset(MiniChar)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("4_Center", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_Center_Offset(VS)", -1f, string.Empty, string.Empty);
    }
    //--------------------------★--------------------------
    // Desc : 어드베처 배틀 기본 프리팹들
    //--------------------------★--------------------------
    void LoadingAdventureBasic()
    {
        // Adventure loading has only the left character panel and no VS divider.
        HPrefabMng.I.CreatePrefab("4_Center_BG", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_Center_Offset(BackLayout)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("6_BottomLeft", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_BottomLeft_Offset(CharInfo)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("Bottom_BattleOffset_LoadingLabel", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_Bottom_Offset(LoadingLabel)", -1f, string.Empty, string.Empty);
    }
    //--------------------------★--------------------------
    // Desc : 어드베처 배틀 Unity_Chan의 캐릭터과 보스의 이미지들
    //--------------------------★--------------------------
    void LoadingAdventure()
    {
        HPrefabMng.I.CreatePrefab("3_CenterLeft_BG", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_CenterLeft_Offset(Char)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("Offset_CenterLeft_BattleChar", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_CenterLeft_Offset(MiniChar)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("5_CenterRight", E_H_RESOURCELOAD.E_CURRENTSCENE, "JAdventure_CenterRight_Offset(MapInfo)", -1f, string.Empty, string.Empty);
        // The map image goes under the MapInfo clone created on the line above, so this order must
        // be kept.
        HPrefabMng.I.CreatePrefab("JAdventure_CenterRight_Offset(MapInfo)(Clone)", E_H_RESOURCELOAD.E_CURRENTSCENE, "JAdventure_MapInfo_Offset(Map0)", -1f, string.Empty, string.Empty);
    }
    //--------------------------★--------------------------
    // Desc : 유저배틀 로딩 기본 프리팹들
    //--------------------------★--------------------------
    void LoadingUserBattleBasic()
    {
        // The VS colour background is added only for team play. The other elements are added in
        // every mode.
        HPrefabMng.I.CreatePrefab("4_Center_BG", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_Center_Offset(FestaLogo)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("4_Center_BG", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_Center_Offset(BackLayout)", -1f, string.Empty, string.Empty);       
        if (Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_TEAMPLAY)
        {
            HPrefabMng.I.CreatePrefab("4_Center_BG", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_Center_Offset(VSColorBG)", -1f, string.Empty, string.Empty);
        }
        HPrefabMng.I.CreatePrefab("4_Center", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_Center_Offset(Divide)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("Bottom_BattleOffset_LoadingLabel", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_Bottom_Offset(LoadingLabel)", -1f, string.Empty, string.Empty);
        HPrefabMng.I.CreatePrefab("1_Top", E_H_RESOURCELOAD.E_CURRENTSCENE, "JCommon_Top_Offset(MapInfo)", -1f, string.Empty, string.Empty);
    }
    //--------------------------★--------------------------
    // Desc : 유저배틀 로딩시 캐릭터들 미니이미지
    //--------------------------★--------------------------
    void LoadingUserBattle()
    {
        // Creates one mini portrait per Photon player. The side is chosen by the MiniRoomPos
        // custom property: even positions go left and odd positions go right. For example,
        // position 3 creates the right-hand prefab under Offset_UserChar3, named UserChar3.
        GameObject UserPref = null;
        int POffset = 0;
        int CreateRoomUserCount = 0;
        int TotalPpl = 0;
        foreach(PhotonPlayer player in PhotonNetwork.playerList)
        {
            // An unboxing cast: a player without MiniRoomPos, or with a value that is not an int,
            // throws here.
            int nMiniPos = (int)player.customProperties["MiniRoomPos"];
            if (nMiniPos % 2 == 0)
            {
                UserPref = HPrefabMng.I.CreatePrefab("Offset_UserChar" + nMiniPos, E_H_RESOURCELOAD.E_CURRENTSCENE,
                                            "JUserBattle_Center_Offset(UserCharL)", -1f, ("UserChar" + nMiniPos), string.Empty);
            }
            if (nMiniPos % 2 == 1)
            {
                UserPref = HPrefabMng.I.CreatePrefab("Offset_UserChar" + nMiniPos, E_H_RESOURCELOAD.E_CURRENTSCENE,
                                            "JUserBattle_Center_Offset(UserCharR)", -1f, ("UserChar" + nMiniPos), string.Empty);
            }
            // Fills the portrait with the data for that room position. It uses whichever prefab
            // was just assigned.
            UserPref.GetComponent<JInfoLD>().UpdateInfo(nMiniPos);
        }
        // The VS mark is added once, after all portraits.
        HPrefabMng.I.CreatePrefab("4_Center", E_H_RESOURCELOAD.E_CURRENTSCENE,
                                            "JCommon_Center_Offset(VS)", -1f, string.Empty, string.Empty);
    }

    public void DestroyOriginalThisPrefab()
    {
        // Destroys this GameObject directly, without going through Mng or HPrefabMng as
        // DestroyThisPrefab does. Unity applies Destroy after the current update loop.
        Destroy(this.gameObject);
    }



    //--------------------------★--------------------------
    // Desc : 어드베처 리절트씬 
    //--------------------------★--------------------------
    void AdvSceneResult(int index)
    {
        // Adventure result steps. 0-2 create the total, play time and kill count displays. 3
        // chooses the closing popup. 5 creates the two rank panels and 6 starts their animation. 4
        // and any other value do nothing.
        switch (index)
        {
            // -------------Battle_Result_Normal---------------

            // Total Rank
			case 0:
				HPrefabMng.I.CreatePrefab( "1_TotalScore_Offset", E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/DTotalLabel_Offset", -1f, string.Empty, string.Empty );
                break;
            case 1:
				HPrefabMng.I.CreatePrefab( "PlayTimeNum_Offset", E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/DPlayTimeNum_Offset", -1f, string.Empty, string.Empty );
                break;
            case 2:
				HPrefabMng.I.CreatePrefab( "KillCountNum_Offset", E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/DKillCountNum_Offset", -1f, string.Empty, string.Empty );
                break;
            case 3:
                // Only one popup is shown, in priority order: the item popup if any treasure box
                // was opened, else the mission-complete popup if any mission data exists, else a
                // plain OK button.
                if (DAdvSceneMng.I.TreasureBoxCount != 0)
                {
                    HPrefabMng.I.CreatePrefab("ItemGetOffset_Panel", E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/JItemGetPopup", -1f, string.Empty, string.Empty);
                }
                else if (DTakeItem.MissionData.Count > 0)
                {
					HPrefabMng.I.CreatePrefab( "PopupOffset_III_Panel", E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/DCenter_Offset(MissionComplete)", -50f, string.Empty, string.Empty );
                }
                else
                {
					HPrefabMng.I.CreatePrefab( "11_OkBtn", E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/Button", -20f, string.Empty, string.Empty );
                }
                break;
            case 5:
                // This overload takes a position and scale. The player panel sits at x = -100 - 75
                // = -175 and the friend panel at the origin, both at unit scale.
                HPrefabMng.I.CreatePrefab("PlayerPrefInfo", E_H_RESOURCELOAD.E_ADVENTURESCENE, "RankChange/DPlayerPref", new Vector3(-100f - 75f, 0f, 0f), Vector3.one, "PlayerInfo", string.Empty);
                HPrefabMng.I.CreatePrefab("2_RankMove_Offset",E_H_RESOURCELOAD.E_ADVENTURESCENE, "RankChange/DFriendPref", new Vector3(0f, 0f, 0f), Vector3.one, "FriendInfo", string.Empty);
                break;
            case 6:

                
                // Both objects are looked up by name with the "(Clone)" suffix. If either is
                // missing, Find returns null and this throws.
                GameObject.Find("PlayerInfo(Clone)").GetComponent<DPlayerInfo>().IsAnimation = true;
                GameObject.Find("FriendInfo(Clone)").GetComponent<DFriendInfo>().IsAnimation = true;
                break;
        }
    }

    public void SoundPlay()
    {
        // Plays the AudioSource on this same object. It throws if there is none.
        GetComponent<AudioSource>().Play();
    }

    public void UrlViewPopupDestroy()
    {
        // Passes the parent's name, not this object's, so the prefab removed is the one this
        // object sits under.
        HPrefabMng.I.DestroyPrefab(transform.parent.gameObject.name);
    }
}
