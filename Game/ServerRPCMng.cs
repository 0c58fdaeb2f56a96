/*
 * Sends and receives every Photon RPC that keeps the clients of one match in step. Each public
 * method ending in "RPC" calls photonView.RPC with a method name and its arguments. The [RPC]
 * receiver of that name then runs on each targeted client. Most receivers look up a character
 * GameObject by name, either the sending PhotonPlayer's ToString() for a player's own character or
 * an explicit name string for AI or other targets, and then drive its CMotionMng, item managers or
 * damage UI. Other receivers change shared singletons such as Mng, TurnManager, HEtcMng and
 * JGameDataMng. A match runs through ChangeScene, InitTurn and GameStart, then turns, missiles and
 * hits, then WinTeam and GameOver, and finally SetMvpPlayer.
 */
using UnityEngine;
using JsonFx.Json;


public class ServerRPCMng : Photon.MonoBehaviour {
    static private ServerRPCMng m_Instance = null;
    static public ServerRPCMng I {
        get {
            // The scene is searched only while the cache is empty, so if no ServerRPCMng exists,
            // every access searches again and returns null.
            if (null == m_Instance) {
                m_Instance = FindObjectOfType(typeof(ServerRPCMng)) as ServerRPCMng;
            }
            return m_Instance;
        }
    }
         
    // Update is called once per frame
    void Update() {
    
    }



    /// <summary>
    /// Both DeletePhotonView receivers share one RPC name, so the argument list sent here (an int
    /// only) decides that the one-argument receiver runs.
    /// </summary>
    public void DeletePhotonViewRPC(PhotonTargets Target, int viewID) {
        photonView.RPC("DeletePhotonView", Target, viewID);
    }
    [RPC]
    public void DeletePhotonView(int viewID, PhotonMessageInfo info) {
        // Each receiving client frees the view ID in its own Photon allocation table.
        PhotonNetwork.UnAllocateViewID(viewID);
    }

    public void DeletePhotonViewRPC(PhotonTargets Target, int viewID, string id) {
        // The extra string names the GameObject that each receiver destroys along with freeing the
        // view ID.
        photonView.RPC("DeletePhotonView", Target, viewID, id);
    }
    [RPC]
    public void DeletePhotonView(int viewID, string id, PhotonMessageInfo info) {
        PhotonNetwork.UnAllocateViewID(viewID);
        // The object is found by name on each client, so the name must match the same object on
        // all of them.
        PhotonNetwork.Destroy(GameObject.Find(id));
    }

    /// <summary>
    /// Sent to a single PhotonPlayer rather than a target group, so only that client sets its own
    /// mini-room slot and team.
    /// </summary>
    public void SetMiniRoomPosRPC(PhotonPlayer Player, int nMiniRoomNum) {
        photonView.RPC("SetMiniRoomPos", Player, nMiniRoomNum);
    }
    [RPC]
    public void SetMiniRoomPos(int nMiniRoomNum, PhotonMessageInfo info) {
        Mng.I.MeUserInfo.SetMiniRoomPos(nMiniRoomNum);
        // The slot's parity picks the team: slot 4 gives blue and slot 3 gives red. In C#, a
        // negative odd slot such as -3 gives -1 % 2 == -1, so it matches neither branch and the
        // team stays unchanged.
        if (nMiniRoomNum % 2 == 0) {
            Mng.I.MeUserInfo.SetTeamColor(E_TEAMCOLOR.E_BLUE);
        } else if (nMiniRoomNum % 2 == 1) {
            Mng.I.MeUserInfo.SetTeamColor(E_TEAMCOLOR.E_RED);
        }
    }

    /// <summary>
    /// Sent to one player only, and it fixes that client's spawn index.
    /// </summary>
    public void SetSpawnAreaRPC(PhotonPlayer Player, int Area) {
        photonView.RPC("SetSpawnArea", Player, Area);
    }
    [RPC]
    public void SetSpawnArea(int Area, PhotonMessageInfo info) {
        Mng.I.MeUserInfo.SetSpawnIndex(Area);
    }


    /// <summary>
    /// The scene number is a code that ChangeScene maps to a level: 3 to the loading scene, 1 to
    /// the game scene and 2 to the result scene.
    /// </summary>
    public void ChangeSceneRPC(PhotonTargets Target, int nSceneNum) {
        photonView.RPC("ChangeScene", Target, nSceneNum);
    }
    [RPC]
    public void ChangeScene(int nSceneNum, PhotonMessageInfo info) {
        // Any other scene number falls to the default case and does nothing on the receiver.
        switch (nSceneNum) {
            case 3:
                // The async load starts before the ready and loading state is reset below, so the
                // reset runs while the level is still loading.
                HEtcMng.I.LoadLevelAsync("4_Loading");
                // masterclient면
                if (ServerFunction.I.GetMasterControl()) {
                    // Map number 6 means a random map. RandomRange(0, 6) on ints returns 0 to 5,
                    // and SetRandomMap writes it to every client, including this one. For example,
                    // a draw of 2 sets nMapNum to 2 everywhere before the loading scene reads it.
                    if (Mng.I.MeUserInfo.cRoomInfo.nMapNum == 6) {
                        int num = Random.RandomRange(0, 6);
                        SetRandomMapRPC(PhotonTargets.All, num);
                    }
                    // The master's two loading counters and start state are reset, so the new
                    // round starts counting from zero.
                    Mng.I.MeUserInfo.SetGameLoading(0);
                    Mng.I.MeUserInfo.SetGameStartLoading(0);     // 방장 상태정보 초기화
                    Mng.I.MeUserInfo.SetStartReady(E_STARTREADY.E_NOSTART);
                } else {                    
                    // Non-master clients go back to not-ready, and their spawn index is set to -1,
                    // so a new spawn area has to be assigned.
                    Mng.I.MeUserInfo.SetStartReady(E_STARTREADY.E_NOREADY);
                    Mng.I.MeUserInfo.SetGameLoading(0);
                    Mng.I.MeUserInfo.SetGameStartLoading(0);
                    Mng.I.MeUserInfo.SetSpawnIndex(-1);
                }
                break;
            case 1:
                // 로비에 가면서 시작버튼 활성화 해주기
                if (ServerFunction.I.GetMasterControl()) {
                    Mng.I.MeUserInfo.SetStartReady(E_STARTREADY.E_NOSTART);
                    foreach (PhotonPlayer Player in PhotonNetwork.playerList) {
                        Player.customProperties["nGameLoading"] = 0;
                        Player.customProperties["eStartReadyBtnState"] = (int)E_STARTREADY.E_NOSTART;
                    }
                } else {
                    Mng.I.MeUserInfo.SetStartReady(E_STARTREADY.E_NOREADY);
                }
                HEtcMng.I.LoadLevelAsync("5_Game");
                break;
            case 2:
                // The room is reopened and every spawn index is cleared only when the network is
                // in use and this client holds master control. Every client still loads the result
                // scene.
                if (ServerFunction.I.UseNetwork && ServerFunction.I.GetMasterControl()) {
                    PhotonNetwork.room.open = true;
                    foreach (PhotonPlayer player in PhotonNetwork.playerList) {
                        player.customProperties["nSpawnIndex"] = -1;
                    }
                }
                HEtcMng.I.LoadLevelAsync("6_Result");
                break;
            default:
                break;
        }    
    }

    /// <summary>
    /// Broadcasts the room's team mode, maximum player count and map number together, so all
    /// receivers update all three at once.
    /// </summary>
    public void ChangeMapInfoRPC(PhotonTargets Target, int OneTeam, int MaxPlayer, int nMapNum) {
        photonView.RPC("ChangeMapInfo", Target, OneTeam, MaxPlayer, nMapNum);
    }
    [RPC]
    public void ChangeMapInfo(int OneTeam, int MaxPlayer, int nMapNum, PhotonMessageInfo info) {
        // A non-master client that had clicked ready gets a popup and loses its ready state. Any
        // change to the map settings therefore forces guests to ready up again.
        if (!PhotonNetwork.isMasterClient) {
            if (Mng.I.MeUserInfo.GetStartReady() == E_STARTREADY.E_CLICKREADY) {
                HPrefabMng.I.CreateMessagePopupPrefab(new Vector3(0.0f, 0.0f, -1.0f), 10, -1, false, E_H_POPUPWINDOWTYPE.E_OK, "HCommon_Exit2Btn");
                Mng.I.MeUserInfo.SetStartReady(E_STARTREADY.E_NOREADY);                
            }            
        }        
        // The team mode travels as an int and is cast back to E_OT here, so the sender must pass a
        // value taken from that enum.
        Mng.I.MeUserInfo.cRoomInfo.SetOneTeam((E_OT)OneTeam);
        Mng.I.MeUserInfo.cRoomInfo.SetMapNum(nMapNum);
        Mng.I.MeUserInfo.cRoomInfo.nMaxUserInRoom = MaxPlayer;
    }

    /// <summary>
    /// Uses the overload without a name, so the receiver finds the character from the sender
    /// itself; this is meant for the sender's own character.
    /// </summary>
    public void StateRPC(PhotonTargets target, Vector3 pos, int nStateNum, int state, int dir) {
        photonView.RPC("CharState", target, pos, nStateNum, state, dir);
    }
    [RPC]
    public void CharState(Vector3 pos, int nStteNum, int state, int dir, PhotonMessageInfo info) {
        // Characters have to be named after their PhotonPlayer's ToString() for this lookup to
        // work; if nothing is found, the call is dropped.
        GameObject pcTarget = GameObject.Find(info.sender.ToString());
        if (!pcTarget) {
            return;
        }
        CMotionMng cMOtionMng = pcTarget.GetComponentInChildren<CMotionMng>();
        // State updates apply only while WinTeam is neither blue nor red. Once WinTeam receives a
        // winner, incoming motion is ignored and characters stay where they are.
        if (TurnManager.I.WinTeam != E_TEAMCOLOR.E_BLUE &&
            TurnManager.I.WinTeam != E_TEAMCOLOR.E_RED) {
            // Only dir 0 faces left; any other value, such as 1 or -1, faces right.
            if (dir == 0) {
                cMOtionMng.eCharDir = E_DIR.E_LEFT;
            } else {
                cMOtionMng.eCharDir = E_DIR.E_RIGHT;
            }
            // state indexes pcStates and nStteNum goes with it into ChangeState. The sender passes
            // nStateNum first and state second, in the order this signature expects.
            cMOtionMng.ChangeState(ref cMOtionMng.pcStates[state], nStteNum);
            // The position is written to the parent of the CMotionMng's transform, so the whole
            // character root moves, not just the motion child.
            cMOtionMng.transform.parent.transform.position = pos;
        }
    }

    /// <summary>
    /// The trailing name string selects the other CharState receiver, so the sender can drive a
    /// character that is not its own, such as an AI.
    /// </summary>
    public void StateRPC(PhotonTargets target, Vector3 pos, int nStateNum, int state, int dir, string AIGameName) {
        photonView.RPC("CharState", target, pos, nStateNum, state, dir, AIGameName);
    }
    [RPC]
    public void CharState(Vector3 pos, int nStteNum, int state, int dir, string AIGameName, PhotonMessageInfo info) {
        // The character is found by the given name rather than by the sender. Apart from that, the
        // steps match the sender-based CharState.
        GameObject pcTarget = GameObject.Find(AIGameName);
        if (!pcTarget) {
            return;
        }
        CMotionMng cMOtionMng = pcTarget.GetComponentInChildren<CMotionMng>();
        if (TurnManager.I.WinTeam != E_TEAMCOLOR.E_BLUE &&
            TurnManager.I.WinTeam != E_TEAMCOLOR.E_RED) {
            if (dir == 0) {
                cMOtionMng.eCharDir = E_DIR.E_LEFT;
            } else {
                cMOtionMng.eCharDir = E_DIR.E_RIGHT;
            }
            cMOtionMng.ChangeState(ref cMOtionMng.pcStates[state], nStteNum);
            cMOtionMng.transform.parent.transform.position = pos;
        }
    }



    /// <summary>
    /// Broadcasts a shot with its start position, power, angle and item flags. MissileCnt numbers
    /// shots from the same shooter, so each missile gets its own name.
    /// </summary>
    public void CreateMissileRPC(PhotonTargets target, Vector3 pos, float fPower, float fAngle, bool UpDown, bool ItemUse, bool ItemBoom, int ItemNum, int MissileCnt, bool CreateSmall, int damage) {
        photonView.RPC("CreateMissile", target, pos, fPower, fAngle, UpDown, ItemUse, ItemBoom, ItemNum, MissileCnt, CreateSmall, damage);
    }
    [RPC]
    public void CreateMissile(Vector3 pos, float fPower, float fAngle, bool UpDown, bool ItemUse, bool ItemBoom, int ItemNum, int MissileCnt, bool CreateSmall, int damage, PhotonMessageInfo info) {
        GameObject pcTarget = GameObject.Find(info.sender.ToString());
        if (!pcTarget) {
            return;
        }
        CMotionMng cMOtionMng = pcTarget.GetComponentInChildren<CMotionMng>();
        GameObject cPrefabs = null;
        GameObject pcMissile = null;
        
        // 일반 크기의 미사일
        if (!cMOtionMng.bSpecialClick && !CreateSmall) {
            cPrefabs = cMOtionMng.cCharRoot.Missile.Missile1Game;
        // 작은 크기의 미사일
        } else if (!cMOtionMng.bSpecialClick && CreateSmall) {
            cPrefabs = cMOtionMng.cCharRoot.Missile.CreateSmallMissile;
        // 큰 크기의 미사일
        } else if (cMOtionMng.bSpecialClick && !CreateSmall) {
            cPrefabs = cMOtionMng.cCharRoot.Missile.Missile2Game;
        // 분리된 큰 크기의 미사일
        } else if (cMOtionMng.bSpecialClick && CreateSmall) {
            cPrefabs = cMOtionMng.cCharRoot.Missile.CreateSmallMissile;
        }

        // 아이템 사용시의 미사일
        if (ItemUse) {
            switch (ItemNum) {
                // 공격 아이템
                case 2:
                    GameObject cPowerup = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Power") as GameObject;
                    cPrefabs = cPowerup;
                    break;
                case 5:
                    GameObject cFat = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Scale") as GameObject;
                    cPrefabs = cFat;
                    break;

                // 상태 이상 아이템
                case 9:
                    GameObject cIce = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Ice") as GameObject;
                    cPrefabs = cIce;
                    break;
                case 8:
                    GameObject cPoison = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Posion") as GameObject;
                    cPrefabs = cPoison;
                    break;
                // 위의 경우가 아니면 일반 미사일을 발사
                default:
                    cPrefabs = cMOtionMng.cCharRoot.Missile.Missile1Game;
                    break;
            }
        }
        

        // 미사일 생성
        pcMissile = Instantiate(cPrefabs, pos, Quaternion.identity) as GameObject;
        // 크로스 보우의 경우 미사일이 번갈아 가며 나가는 방향 설정
        if (cMOtionMng.UInfo.nCharNum == 1200 || cMOtionMng.UInfo.nCharNum == 1201 || cMOtionMng.UInfo.nCharNum == 1202) {
            if (MissileCnt % 2 == 0 && !ItemUse) {
                pcMissile.GetComponent<CrossMissile>().CrossPower *= -1;
            }
        }
        // The name is the shooter's name plus "_Missile" plus the count, such as "Name_Missile3".
        // MissileState, MapBoomPos and MissileMapOut later find the missile by this exact string,
        // so every client must build the same name.
        pcMissile.name = info.sender.ToString() + "_Missile" + MissileCnt;
        // The missile is parented under the shooter's object, and MissileState stops moving
        // missiles while they still have a parent.
        pcMissile.transform.parent = pcTarget.transform;
        
        Vector3 rot = Vector3.zero;
        rot.z = 180;
        // 아래로 쏘는 경우 회전해주기
        if (UpDown) {
            pcMissile.transform.GetChild(0).transform.localEulerAngles = rot;
        }
        // 뒤로 쏘는 경우 빌보드 뒤쪽 볼수 있게 설정
        if (!UpDown) {
            pcMissile.transform.GetComponentInChildren<NcBillboard>().m_FrontAxis = NcBillboard.AXIS_TYPE.AXIS_BACK;
        }
        // 미사일의 방향과 파워값 설정
        pcMissile.GetComponent<CMissileMng>().fPower = fPower;
        pcMissile.GetComponent<CMissileMng>().fAngle = fAngle;
        // The missile manager gets its power and angle from the sender's values, so every client
        // flies the same shot.
        pcMissile.GetComponent<CMissileMng>().eWho = E_WHO.E_OTHER;     // 발사 당사자가 밀림 방지
        
        GameObject PowerTail = Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Tail_Powerup") as GameObject;
        GameObject TelePortTail = Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Teleport_Tail") as GameObject;
        GameObject IceTail = Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Tail_ice") as GameObject;
        GameObject PosionTail = Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Tail_Posion") as GameObject;

        //아이템 발동가능한 미사일인지 체크
        if (ItemUse)
        {
            GameObject EffectTailWhere;
            switch (ItemNum)
            {
                // Item 3 adds a teleport tail effect. It spawns at this manager's position, and
                // its Tail.target is set to the missile so the tail follows the shot.
                case 3:
                    EffectTailWhere = Instantiate(TelePortTail, this.transform.position, Quaternion.identity) as GameObject;
                    EffectTailWhere.GetComponent<Tail>().target = pcMissile.transform;
                    break;

                default:
                    break;
            }
            // 사용된 아이템을 발사된 미사일에게 넘겨주고(IteamIcon_Missile), 아이템 발동가능한 미사일인지 체크
            pcMissile.GetComponent<CMissileMng>().ItemMissile = true;
            pcMissile.GetComponent<CMissileMng>().MissileBoom = ItemBoom;
            pcMissile.GetComponent<CMissileMng>().ItemName = (ItemEnum)ItemNum;
        }

        // 상대가 미사일 발사시 카메라 타겟 변경
        if (cMOtionMng.GameMode == E_TT.E_NOT_TIME) {
            CCameraTarget.TargetGame = pcMissile;
            Camera.mainCamera.GetComponent<CCameraManager>().SetFree(false);
        }
    }

    /// <summary>
    /// Takes a name string as the last argument in place of damage, which selects the receiver that
    /// looks up the shooter by name.
    /// </summary>
    public void CreateMissileRPC(PhotonTargets target, Vector3 pos, float fPower, float fAngle, bool UpDown, bool ItemUse, bool ItemBoom, int ItemNum, int MissileCnt, bool CreateSmall, string AIGameName) {
        photonView.RPC("CreateMissile", target, pos, fPower, fAngle, UpDown, ItemUse, ItemBoom, ItemNum, MissileCnt, CreateSmall, AIGameName);
    }
    [RPC]
    public void CreateMissile(Vector3 pos, float fPower, float fAngle, bool UpDown, bool ItemUse, bool ItemBoom, int ItemNum, int MissileCnt, bool CreateSmall, string AIGameName, PhotonMessageInfo info) {
        // Same as the sender-based CreateMissile except for four points: the shooter is found by
        // AIGameName, the crossbow check tests only GetCharNum() == 1200, the name starts with
        // AIGameName, and eWho is E_AI.
        GameObject pcTarget = GameObject.Find(AIGameName);
        if (!pcTarget) {
            return;
        }
        CMotionMng cMOtionMng = pcTarget.GetComponentInChildren<CMotionMng>();
        GameObject cPrefabs = null;
        GameObject pcMissile = null;
        
        // 일반 크기의 미사일
        if (!cMOtionMng.bSpecialClick && !CreateSmall) {
            cPrefabs = cMOtionMng.cCharRoot.Missile.Missile1Game;
        // 작은 크기의 미사일
        } else if (!cMOtionMng.bSpecialClick && CreateSmall) {
            cPrefabs = cMOtionMng.cCharRoot.Missile.CreateSmallMissile;
        // 큰 크기의 미사일
        } else if (cMOtionMng.bSpecialClick && !CreateSmall) {
            cPrefabs = cMOtionMng.cCharRoot.Missile.Missile2Game;
        // 분리된 큰 크기의 미사일
        } else if (cMOtionMng.bSpecialClick && CreateSmall) {
            cPrefabs = cMOtionMng.cCharRoot.Missile.CreateSmallMissile;
        }

        // 아이템 사용시의 미사일
        if (ItemUse) {
            switch (ItemNum) {
                // 공격 아이템
                case 2:
                    GameObject cPowerup = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Power") as GameObject;
                    cPrefabs = cPowerup;
                    break;
                case 5:
                    GameObject cFat = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Scale") as GameObject;
                    cPrefabs = cFat;
                    break;

                // 상태 이상 아이템
                case 9:
                    GameObject cIce = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Ice") as GameObject;
                    cPrefabs = cIce;
                    break;
                case 8:
                    GameObject cPoison = Resources.Load("5_Game/1_Prefabs/Missile/Item/Missile_Posion") as GameObject;
                    cPrefabs = cPoison;
                    break;
                // 위의 경우가 아니면 일반 미사일을 발사
                default:
                    cPrefabs = cMOtionMng.cCharRoot.Missile.Missile1Game;
                    break;
            }
        }
        

        // 미사일 생성
        pcMissile = Instantiate(cPrefabs, pos, Quaternion.identity) as GameObject;
        // 크로스 보우의 경우 미사일이 번갈아 가며 나가는 방향 설정
        if (cMOtionMng.UInfo.GetCharNum() == 1200) {
            if (MissileCnt % 2 == 0 && !ItemUse) {
                pcMissile.GetComponent<CrossMissile>().CrossPower *= -1;
            }
        }
        pcMissile.name = AIGameName + "_Missile" + MissileCnt;
        pcMissile.transform.parent = pcTarget.transform;
        
        Vector3 rot = Vector3.zero;
        rot.z = 180;
        // 아래로 쏘는 경우 회전해주기
        if (UpDown) {
            pcMissile.transform.GetChild(0).transform.localEulerAngles = rot;
        }
        // 뒤로 쏘는 경우 빌보드 뒤쪽 볼수 있게 설정
        if (!UpDown) {
            pcMissile.transform.GetComponentInChildren<NcBillboard>().m_FrontAxis = NcBillboard.AXIS_TYPE.AXIS_BACK;
        }
        // 미사일의 방향과 파워값 설정
        pcMissile.GetComponent<CMissileMng>().fPower = fPower;
        pcMissile.GetComponent<CMissileMng>().fAngle = fAngle;
        // The missile is tagged E_AI, not E_OTHER as in the sender-based overload.
        pcMissile.GetComponent<CMissileMng>().eWho = E_WHO.E_AI;
        
        GameObject PowerTail = Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Tail_Powerup") as GameObject;
        GameObject TelePortTail = Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Teleport_Tail") as GameObject;
        GameObject IceTail = Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Tail_ice") as GameObject;
        GameObject PosionTail = Resources.Load("5_Game/1_Prefabs/Effect/ItemTail/Tail_Posion") as GameObject;

        // 아이템 발동가능한 미사일인지 체크
        if (ItemUse)
        {
            GameObject EffectTailWhere;
            switch (ItemNum)
            {
                case 3:
                    EffectTailWhere = Instantiate(TelePortTail, this.transform.position, Quaternion.identity) as GameObject;
                    EffectTailWhere.GetComponent<Tail>().target = pcMissile.transform;
                    break;

                default:
                    break;
            }
            // 사용된 아이템을 발사된 미사일에게 넘겨주고(IteamIcon_Missile), 아이템 발동가능한 미사일인지 체크
            pcMissile.GetComponent<CMissileMng>().ItemMissile = true;
            pcMissile.GetComponent<CMissileMng>().MissileBoom = ItemBoom;
            pcMissile.GetComponent<CMissileMng>().ItemName = (ItemEnum)ItemNum;
        }

        // 상대가 미사일 발사시 카메라 타겟 변경
        if (cMOtionMng.GameMode == E_TT.E_NOT_TIME) {
            CCameraTarget.TargetGame = pcMissile;
            Camera.mainCamera.GetComponent<CCameraManager>().SetFree(false);
        }
    }

    /// <summary>
    /// Sends only the position, power and angle; every receiver loads the same meteor prefab
    /// itself.
    /// </summary>
    public void CreateMeteorMissileRPC(PhotonTargets target, Vector3 pos, float fPower, float fAngle) {
        photonView.RPC("CreateMeteorMissile", target, pos, fPower, fAngle);
    }
    [RPC]
    public void CreateMeteorMissile(Vector3 pos, float fPower, float fAngle, PhotonMessageInfo info) {
        // The shooter is the sender's own character; if it is missing on this client, no meteor is
        // made.
        GameObject pcTarget = GameObject.Find(info.sender.ToString());
        if (!pcTarget) {
            return;
        }
        GameObject pcMissile = null;
        string sPath = "5_Game/1_Prefabs/Meteor/Missile_Meteor";
        GameObject OneUnitPrefab = (GameObject)Resources.Load(sPath, typeof(GameObject));

        pcMissile = Instantiate(OneUnitPrefab, pos, Quaternion.identity) as GameObject;
        pcMissile.GetComponent<CMeteorMissileMng>().fPower = fPower;
        pcMissile.GetComponent<CMeteorMissileMng>().fAngle = fAngle;
        
        // ShotGame links the meteor back to its shooter. Unlike CreateMissile, the meteor is not
        // parented under the shooter.
        pcMissile.GetComponent<CMeteorMissileMng>().ShotGame = pcTarget;

        // The shooter's MissileLiveCnt goes up before naming, so a count of 2 becomes 3 and the
        // meteor is named "Name_Missile3". Each client builds the name from its own counter, so
        // the counters need to match across clients for the names to agree.
        pcTarget.GetComponentInChildren<CMotionMng>().MissileLiveCnt++; //이런 상황을 미연에 방지하기 위해서 미사일 카운팅 해줌
        pcMissile.name = pcTarget.name + "_Missile" + pcTarget.GetComponentInChildren<CMotionMng>().MissileLiveCnt;
    }

    /// <summary>
    /// Identifies the missile by its synced name, so any client can move a missile it did not fire.
    /// </summary>
    public void MissileStateRPC(PhotonTargets target, Vector3 pos, string Id, int nStateNum, int state) {
        photonView.RPC("MissileState", target, pos, Id, nStateNum, state);
    }
    [RPC]
    public void MissileState(Vector3 pos, string Id, int nStteNum, int state, PhotonMessageInfo info) {
        // Missiles already gone on this client are skipped silently.
        GameObject pcTarget = GameObject.Find(Id);
        if (pcTarget == null) {
            return;
        }
        CMissileMng cMissileMng = pcTarget.GetComponent<CMissileMng>();
        // Missiles from CreateMissile stay parented to their shooter, so while they are attached,
        // this returns without changing them.
        if (pcTarget.transform.parent != null) {
            // 상대 플레이어의 미사일이 상대방 머리 위에 쏴지는 것을 방지
            // 한번 타격하면 더 이상 미사일이 움직이지 않게 설정
            // + 종료도 직결되기 때문에 맞으면 터져야 한다.
            return;
        } else {
            pcTarget.transform.position = pos;
            // Here nStteNum indexes pcStates and state is the second argument, the reverse of
            // CharState's order.
            cMissileMng.ChangeState(ref cMissileMng.pcStates[nStteNum], state);
        }
    }

    /// <summary>
    /// Applies damage to the sender's own character; ShotGameName names the character that fired.
    /// </summary>
    public void HitRPC(PhotonTargets target, int damage, string ShotGameName) {
        photonView.RPC("Hit", target, damage, ShotGameName);
    }
    [RPC]
    public void Hit(int damage, string ShotGameName, PhotonMessageInfo info) {
        // The hit character is the sender's, found by its PhotonPlayer name.
        GameObject pcTarget = GameObject.Find(info.sender.ToString());
        if (!pcTarget) {
            return;
        }
        CMotionMng cMOtionMng = pcTarget.GetComponentInChildren<CMotionMng>();
        // Setting the HIT key state to 1 drives the motion manager into its hit reaction, and life
        // drops by damage with no floor. For example, 30 life and 40 damage leaves -10.
        cMOtionMng.pnKeyStates[(int)E_CHARSTATE.ENUM_STATE_HIT] = 1;
        cMOtionMng.cCharRoot.nLife -= damage;
        // The local player's special gauge grows only when its own character is hit by another
        // character, not by its own shot.
        if (pcTarget.name == FindMyObject.I.MeObject.name && ShotGameName != FindMyObject.I.MeObject.name) {
            Special2Btn.I.AddSpecial();
        }
        // 유저가 누구인지에 따라 Kill Count 와 total damage 세팅
        if (GameObject.Find(ShotGameName) != null) {
            CMotionMng shotUInfo = GameObject.Find(ShotGameName).GetComponentInChildren<CMotionMng>();
            if (ShotGameName != pcTarget.name) {
                // 개인전 동작
                if (shotUInfo.UInfo.cRoomInfo.eOneTeam == E_OT.E_ONEPLAY) {
                    shotUInfo.TotalDamage += damage;
                    if (cMOtionMng.cCharRoot.nLife <= 0) {
                        shotUInfo.KillCount += 1;
                    }
                    // 팀전 동작
                } else if (shotUInfo.UInfo.cRoomInfo.eOneTeam == E_OT.E_TEAMPLAY) {
                    // In team play, damage and kills count only when the two team colors differ,
                    // so friendly fire adds nothing.
                    if (shotUInfo.UInfo.eTeamColor != cMOtionMng.UInfo.eTeamColor) {
                        shotUInfo.TotalDamage += damage;
                        if (cMOtionMng.cCharRoot.nLife <= 0) {
                            shotUInfo.KillCount += 1;
                        }
                    }
                }
            }
        }
        // ShowDamage gets the negated value, so 40 damage shows as -40.
        pcTarget.GetComponentInChildren<DamageCreateUI>().SendMessage("ShowDamage", damage * -1);
    }

    /// <summary>
    /// Carries the hit character's name, so any client can report damage to any character,
    /// including AI.
    /// </summary>
    public void HitRPC(PhotonTargets target, int damage, string ShotGameName, string HitGameName) {
        photonView.RPC("Hit", target, damage, ShotGameName, HitGameName);
    }
    [RPC]
    public void Hit(int damage, string ShotGameName, string HitGameName, PhotonMessageInfo info) {
        // Same steps as the sender-based Hit, except that the hit character is found by
        // HitGameName.
        GameObject pcTarget = GameObject.Find(HitGameName);
        if (!pcTarget) {
            return;
        }
        CMotionMng cMOtionMng = pcTarget.GetComponentInChildren<CMotionMng>();
        cMOtionMng.pnKeyStates[(int)E_CHARSTATE.ENUM_STATE_HIT] = 1;
        cMOtionMng.cCharRoot.nLife -= damage;
        if (HitGameName == FindMyObject.I.MeObject.name && ShotGameName != FindMyObject.I.MeObject.name) {
            Special2Btn.I.AddSpecial();
        }
        // 유저가 누구인지에 따라 Kill Count 와 total damage 세팅
        if (GameObject.Find(ShotGameName) != null) {
            CMotionMng shotUInfo = GameObject.Find(ShotGameName).GetComponentInChildren<CMotionMng>();
            if (ShotGameName != HitGameName) {
                // 개인전 동작
                if (shotUInfo.UInfo.cRoomInfo.eOneTeam == E_OT.E_ONEPLAY) {
                    shotUInfo.TotalDamage += damage;
                    if (cMOtionMng.cCharRoot.nLife <= 0) {
                        shotUInfo.KillCount += 1;
                    }
                    // 팀전 동작
                } else if (shotUInfo.UInfo.cRoomInfo.eOneTeam == E_OT.E_TEAMPLAY) {
                    if (shotUInfo.UInfo.eTeamColor != cMOtionMng.UInfo.eTeamColor) {
                        shotUInfo.TotalDamage += damage;
                        if (cMOtionMng.cCharRoot.nLife <= 0) {
                            shotUInfo.KillCount += 1;
                        }
                    }
                }
            }
        }
        pcTarget.GetComponentInChildren<DamageCreateUI>().SendMessage("ShowDamage", damage * -1);
    }

    /// <summary>
    /// Meteor damage gets its own RPC because it skips the kill and damage scoring that Hit does.
    /// </summary>
    public void MeteorHitRPC(PhotonTargets target, int damage, string ShotGameName, string HitGameName) {
        photonView.RPC("MeteorHit", target, damage, ShotGameName, HitGameName);
    }
    [RPC]
    public void MeteorHit(int damage, string ShotGameName, string HitGameName, PhotonMessageInfo info) {
        GameObject pcTarget = GameObject.Find(HitGameName);
        if (!pcTarget) {
            return;
        }
        CMotionMng cMOtionMng = pcTarget.GetComponentInChildren<CMotionMng>();
        cMOtionMng.pnKeyStates[(int)E_CHARSTATE.ENUM_STATE_HIT] = 1;
        cMOtionMng.cCharRoot.nLife -= damage;
        // Unlike Hit, the special gauge grows whenever the local character is hit, whoever the
        // shooter is.
        if (pcTarget.name == FindMyObject.I.MeObject.name) {
            Special2Btn.I.AddSpecial();
        }
        pcTarget.GetComponentInChildren<DamageCreateUI>().SendMessage("ShowDamage", damage * -1);
    }
    

    /// <summary>
    /// Hides the sender's character only from clients that should not see it.
    /// </summary>
    public void InvislbleRPC(PhotonTargets target) {
        photonView.RPC("Invislble", target);
    }
    [RPC]
    public void Invislble(PhotonMessageInfo info) {
        GameObject pcTarget = GameObject.Find(info.sender.ToString());
        if (!pcTarget) {
            return;
        }
        // Solo: every other client moves the character to the HideUnit layer, and only the owner
        // keeps it visible.
        if (Mng.I.MeUserInfo.cRoomInfo.GetOneTeam() == E_OT.E_ONEPLAY && FindMyObject.I.MeObject != pcTarget) {
            pcTarget.layer = LayerMask.NameToLayer("HideUnit");
        // 팀 경기 : 우리 팀이 자신의 팀이 아니라면
        } else if (Mng.I.MeUserInfo.cRoomInfo.GetOneTeam() == E_OT.E_TEAMPLAY && 
            FindMyObject.I.MeObject.GetComponent<UserInfo>().GetTeamColor() != pcTarget.GetComponent<UserInfo>().GetTeamColor()) {
            pcTarget.layer = LayerMask.NameToLayer("HideUnit");
        }
    }

    public void ItemActiveRPC(PhotonTargets target, int nItem) {
        photonView.RPC("ItemActive", target, nItem);
    }
    [RPC]
    public void ItemActive(int nItem, PhotonMessageInfo info) {
        GameObject pcTarget = GameObject.Find(info.sender.ToString());
        if (pcTarget == null) {
            return;
        }
        if (pcTarget.GetComponentInChildren<CMotionMng>().bLive == true) {
            pcTarget.GetComponent<ItemCharManager>().RunItemActive((ItemEnum)nItem, info.sender.ToString());
        }
    }

    public void ItemActiveRPC(PhotonTargets target, int nItem, string id) {
        photonView.RPC("ItemActive", target, nItem, id);
    }
    [RPC]
    public void ItemActive(int nItem, string id, PhotonMessageInfo info) {
        GameObject pcTarget = GameObject.Find(id);
        if (pcTarget == null) {
            return;
        }
        if (pcTarget.GetComponentInChildren<CMotionMng>().bLive == true) {
            // Scale-up, poison and ice items also set the HIT key state, so the target plays its
            // hit reaction as the item takes effect.
            switch ((ItemEnum)nItem) {
                case ItemEnum.SCALEUP:
                case ItemEnum.POISON_MISSILE:
                case ItemEnum.ICE_MISSILE:
                    pcTarget.GetComponentInChildren<CMotionMng>().pnKeyStates[(int)E_CHARSTATE.ENUM_STATE_HIT] = 1;
                    break;
            };
            // The two if tests split on eWho. Non-AI targets use ItemCharManager with the sender's
            // name as owner, and AI targets use ItemAIManager with the given id.
            if (pcTarget.GetComponentInChildren<CMotionMng>().eWho != E_WHO.E_AI)
            {
                pcTarget.GetComponent<ItemCharManager>().RunItemActive((ItemEnum)nItem, info.sender.ToString());
            }
            if (pcTarget.GetComponentInChildren<CMotionMng>().eWho == E_WHO.E_AI)
            {
                pcTarget.GetComponent<ItemAIManager>().RunItemActive((ItemEnum)nItem, id);
            }
        }
    }

    public void ApplyItemActiveRPC(PhotonTargets target, int nItem) {
        photonView.RPC("ApplyItemActive", target, nItem);
    }
    [RPC]
    public void ApplyItemActive(int nItem, PhotonMessageInfo info) {
        GameObject pcTarget = GameObject.Find(info.sender.ToString());
        if (pcTarget == null) {
            return;
        }
        pcTarget.GetComponent<ItemCharManager>().ApplyItemActive((ItemEnum)nItem, info.sender.ToString());
    }

    public void ApplyItemActiveRPC(PhotonTargets target, int nItem, string id) {
        photonView.RPC("ApplyItemActive", target, nItem, id);
    }
    [RPC]
    public void ApplyItemActive(int nItem, string id, PhotonMessageInfo info) {
        GameObject pcTarget = GameObject.Find(id);
        if (pcTarget == null) {
            return;
        }
        if (pcTarget.GetComponentInChildren<CMotionMng>().eWho != E_WHO.E_AI)
        {
            pcTarget.GetComponent<ItemCharManager>().ApplyItemActive((ItemEnum)nItem, info.sender.ToString());
        }
        if (pcTarget.GetComponentInChildren<CMotionMng>().eWho == E_WHO.E_AI)
        {
            pcTarget.GetComponent<ItemAIManager>().ApplyItemActive((ItemEnum)nItem, id);
        }
    }

    public void EndItemActiveRPC(PhotonTargets target, int nItem) {
        photonView.RPC("EndItemActive", target, nItem);
    }
    [RPC]
    public void EndItemActive(int nItem, PhotonMessageInfo info) {
        GameObject pcTarget = GameObject.Find(info.sender.ToString());
        if (pcTarget == null) {
            return;
        }
        pcTarget.GetComponent<ItemCharManager>().EndItemActive((ItemEnum)nItem, info.sender.ToString());
    }

    public void EndItemActiveRPC(PhotonTargets target, int nItem, string id) {
        photonView.RPC("EndItemActive", target, nItem, id);
    }
    [RPC]
    public void EndItemActive(int nItem, string id, PhotonMessageInfo info) {
        GameObject pcTarget = GameObject.Find(id);
        if (pcTarget == null) {
            return;
        }
        if (pcTarget.GetComponentInChildren<CMotionMng>().eWho != E_WHO.E_AI)
        {
            pcTarget.GetComponent<ItemCharManager>().EndItemActive((ItemEnum)nItem, info.sender.ToString());
        }
        if (pcTarget.GetComponentInChildren<CMotionMng>().eWho == E_WHO.E_AI)
        {
            pcTarget.GetComponent<ItemAIManager>().EndItemActive((ItemEnum)nItem, id);
        }
    }

    public void StateEffecActivetRPC(PhotonTargets target, int nItem) {
        photonView.RPC("StateEffectActive", target, nItem);
    }
    [RPC]
    public void StateEffectActive(int nItem, PhotonMessageInfo info) {
        GameObject pcTarget = GameObject.Find(info.sender.ToString());
        if (pcTarget == null) {
            return;
        }
        pcTarget.GetComponent<ItemCharManager>().StaetEffectActive((ItemEnum)nItem, info.sender.ToString());
    }

    public void StateEffecActivetRPC(PhotonTargets target, int nItem, string id) {
        photonView.RPC("StateEffectActive", target, nItem, id);
    }
    [RPC]
    public void StateEffectActive(int nItem, string id, PhotonMessageInfo info) {
        GameObject pcTarget = GameObject.Find(id);
        if (pcTarget == null) {
            return;
        }
        if (pcTarget.GetComponentInChildren<CMotionMng>().eWho != E_WHO.E_AI)
        {
            pcTarget.GetComponent<ItemCharManager>().StaetEffectActive((ItemEnum)nItem, info.sender.ToString());
        }
        if (pcTarget.GetComponentInChildren<CMotionMng>().eWho == E_WHO.E_AI)
        {
            pcTarget.GetComponent<ItemAIManager>().StaetEffectActive((ItemEnum)nItem, id);
        }
    }

    public void ItemEffectRPC(PhotonTargets target, int item) {
        photonView.RPC("ItemEffect", target, item);
    }
    [RPC]
    public void ItemEffect(int item, PhotonMessageInfo info) {
        GameObject pcTarget = GameObject.Find(info.sender.ToString());
        if (!pcTarget) {
            return;
        }
        // Marks the sender's character as using an item and starts the item's opening effect with
        // that item number.
        pcTarget.GetComponentInChildren<CMotionMng>().UseItem = true;
        pcTarget.GetComponentInChildren<CItemStartEffect>().ItemNum(item);
    }

    public void SpecialClickRPC(PhotonTargets target, bool use, string id) {
        photonView.RPC("SpecialClick", target, use, id);
    }
    [RPC]
    public void SpecialClick(bool use, string id, PhotonMessageInfo info) {
        GameObject pcTarget = GameObject.Find(id);
        if (!pcTarget) {
            return;
        }
        CMotionMng cMotionMng = pcTarget.GetComponentInChildren<CMotionMng>();
        cMotionMng.bSpecialClick = use;
        if (use) {
            // The special effect spawns only while nSpecialFire is 0. It is placed 10 units lower
            // on y and 10 units back on z from the character.
            if (cMotionMng.cCharRoot.nSpecialFire == 0) {
                string Path = "5_Game/1_Prefabs/Effect/Special";
                GameObject pcPrefab = (GameObject)Resources.Load(Path, typeof(GameObject));
                Vector3 pos = new Vector3(pcTarget.transform.position.x, pcTarget.transform.position.y - 10.0f, pcTarget.transform.position.z - 10.0f);

                Instantiate(pcPrefab, pos, Quaternion.identity);
            }
        }
    }

    public void SetInfoListRPC(PhotonTargets target) {
        photonView.RPC("SetInfoList", target);
    }
    [RPC]
    public void SetInfoList(PhotonMessageInfo info) {
        // Each client rebuilds its info list from its own data; the RPC carries no arguments.
        JInfoListUB.I.UpdateInfoList();
    }

    public void InitTurnRPC(PhotonTargets target) {  // 경기 시작버튼 클릭시 무조건 1번턴은 0번이 블루, 나머지는 레드        
        photonView.RPC("InitTurn", target);        
    }
    [RPC]
    public void InitTurn(PhotonMessageInfo info) {
        // 경기 시작 버튼을 조작해준다.
        JRoomStartBtn.StartClick = true;
        // The lobby music stops and turns are reset before the camera leaves the room view and is
        // set free.
        GameSoundManager.StopBgm();
        TurnManager.I.InitTurn();
        Camera.main.gameObject.GetComponent<CCameraManager>().OutRoom = true;
        Camera.main.gameObject.GetComponent<CCameraManager>().SetFree(true);
    }

    // 일정 시간 이상 동작이 없을 경우 해당캐릭터 스폰하며 다음 캐릭터로 넘어가게 변경해줌
    public void ChangeDealyTurnRPC(PhotonTargets target) {
        photonView.RPC("ChangeDealyTurn", target);
    }
    [RPC]
    public void ChangeDealyTurn(PhotonMessageInfo info) {
        // Restarts the turn timer, then lets TurnManager move to the next turn after its delay.
        PhotonTimer.SetTurnTimeOver(false);    // 해당 미사일을 쏜 플레이어는 다시 시간이 돌아가게 false
        TurnManager.I.ChangeDealyNextTurn();

    }

    // 미사일을 쐈을 경우 0이된 시간을 가진 플레이어가 턴을 넘길 수 있도록 날려줌
    public void ChangeTurnRPC(PhotonTargets target) {
        photonView.RPC("ChangeTurn", target);
    }
    [RPC]
    public void ChangeTurn(PhotonMessageInfo info) {
        // Restarts the timer and advances the turn right away, with no delay.
        PhotonTimer.SetTurnTimeOver(false);    // 해당 미사일을 쏜 플레이어는 다시 시간이 돌아가게 false
        TurnManager.I.ChangeNextTurn();
    }

    // 플레이어가 나가게 될 경우 턴에서 혼자남지 않게 턴을 밀어줌
    public void DeleteTurnRPC(PhotonTargets target, string DeleteName) {
        photonView.RPC("DeleteTurn", target, DeleteName);
    }
    [RPC]
    public void DeleteTurn(string DeleteName, PhotonMessageInfo info) {
        // Removes the leaving player's character from the turn order. It is found by name, and the
        // lookup result is passed on even when nothing matches.
        GameObject pcTarget = GameObject.Find(DeleteName);
        TurnManager.I.DeleteTurnID(pcTarget);        
    }


    public void GameStartRPC(PhotonTargets target) {
        photonView.RPC("GameStart", target);
    }
    [RPC]
    public void GameStart(PhotonMessageInfo info) {
        // Only the master sets the wind step; other clients get the wind through the Wind RPC.
        if (ServerFunction.I.GetMasterControl()) {
            JWindMng.I.SetStepWind();            
        }
        GameSoundManager.PlaySound(E_SOUND_GAME.E_SOUND_START);
        GameTextUI.GameTextShow(E_TEXT_GAME.E_TEXT_START);
        JRoomStartBtn.StartClick = false;
    }

    public void GameSuddenDeathRPC(PhotonTargets target) {
        photonView.RPC("GameSuddenDeath", target);
    }
    [RPC]
    public void GameSuddenDeath(PhotonMessageInfo info) {
        GameTextUI.GameTextShow(E_TEXT_GAME.E_TEXT_HERRYUP);
        
        // The local Sudden flag is turned on after the hurry-up text appears.
        FindMyObject.I.Sudden = true;
    }

    public void GameOverRPC(PhotonTargets target) {
        photonView.RPC("GameOver", target);
    }
    [RPC]
    public void GameOver(PhotonMessageInfo info) {
        //게임데이터 파일에 로컬 데이터 세팅
        JGameDataMng.I.SetGameData();           // 로컬 게임데이터 저장하기
        // The master names the MVP, the character that dealt the most damage; SetMvpPlayer sends the result.
        if (ServerFunction.I.GetMasterControl()) {
            // Ties keep whichever character FindObjectsOfType returns first among those with the
            // top TotalDamage.
            CMotionMng cMvp = null;
            foreach (CMotionMng cMng in FindObjectsOfType(typeof(CMotionMng))) {
                if (cMvp == null || cMng.TotalDamage > cMvp.TotalDamage)
                    cMvp = cMng;
            }
            SetMvpPlayerRPC(PhotonTargets.All, cMvp.UInfo.nCharNum, cMvp.UInfo.nLevel, cMvp.UInfo.sNickName, cMvp.UInfo.nRank);
        }

        // Removes the sudden-death UI, if it was created, before the game-over text appears.
        HPrefabMng.I.DestroyPrefab("UI/Center_Offset_GameScene(SuddenDeath)(Clone)");
        GameTextUI.GameTextShow(E_TEXT_GAME.E_TEXT_GAMEOVER);
    }

    public void SetMvpPlayerRPC(PhotonTargets target, int MvpChar, int MvpLevel, string MvpNick, int MvpRank) {
        photonView.RPC("SetMvpPlayer", target, MvpChar, MvpLevel, MvpNick, MvpRank);
    }
    [RPC]
    public void SetMvpPlayer(int MvpChar, int MvpLevel, string MvpNick, int MvpRank, PhotonMessageInfo info) {
        // Every client stores the MVP shown in the result scene.
        JGameDataMng.I.MvpChar = MvpChar;
        JGameDataMng.I.MvpLevel = MvpLevel;
        JGameDataMng.I.MvpNick = MvpNick;
        JGameDataMng.I.MvpRank = MvpRank;
        // In solo play, a player wins (result 1) only when their nickname matches the MVP's; all
        // others report 0. The win therefore depends on the nickname being unique.
        if (Mng.I.MeUserInfo.cRoomInfo.GetOneTeam() == E_OT.E_ONEPLAY) {
            if (Mng.I.MeUserInfo.sNickName == MvpNick) {
                HEtcMng.I.UserBattleRequest.SendUserBattleResult(Mng.I.MeUserInfo.UserTable.user.ToString(), 1);
            } else if (Mng.I.MeUserInfo.sNickName != MvpNick) {
                HEtcMng.I.UserBattleRequest.SendUserBattleResult(Mng.I.MeUserInfo.UserTable.user.ToString(), 0);
            }
        } else {
            // In team play, the result is 1 when WinTeam matches the local team color and 0
            // otherwise, so WinTeam must arrive before SetMvpPlayer.
            HEtcMng.I.UserBattleRequest.SendUserBattleResult(Mng.I.MeUserInfo.UserTable.user.ToString(), (TurnManager.I.WinTeam == Mng.I.MeUserInfo.eTeamColor) ? 1 : 0);
        }

    }

    public void WinTeamRPC(PhotonTargets target, int nTeam) {
        photonView.RPC("WinTeam", target, nTeam);
    }
    [RPC]
    public void WinTeam(int nTeam, PhotonMessageInfo info) {
        // The turns stop on every client, as the master's TurnManager stops its own.
        TurnManager.I.SetUpdateTurn(false);
        // Setting WinTeam to blue or red also makes CharState ignore later motion updates.
        TurnManager.I.WinTeam = (E_TEAMCOLOR)nTeam;
    }

    //You can see the Map Boom from this RPC
    //패킷을 날리고 받을 때
    //Astr에 있는 비트와 정확한 위치계산을 하게 넘겨줘야함
    public void MapBoomPosRPC(PhotonTargets target, string MissileName, Vector3 BoomPos, int BoomPosX, int BoomPosY) {
        photonView.RPC("MapBoomPos", target, MissileName, BoomPos, BoomPosX, BoomPosY);
    }
    [RPC]
    public void MapBoomPos(string MissileName, Vector3 BoomPos, int BoomPosX, int BoomPosY, PhotonMessageInfo info) {
        // The map explosion is passed to the CMapBoomPos on the object named Director, with both
        // the world position and the integer grid X and Y.
        CMapBoomPos cCMapBoomPos = GameObject.Find("Director").GetComponent<CMapBoomPos>();
        cCMapBoomPos.SetMapBoomPos(MissileName, BoomPos, BoomPosX, BoomPosY);

    }

    // 시간이 초과될 때 만들어짐
    public void TurnTimeRPC(PhotonTargets target) {
        photonView.RPC("TurnTime", target);
    }
    [RPC]
    public void TurnTime(PhotonMessageInfo info) {
        // Each client runs GameTurn on its current room.
        PhotonNetwork.room.GameTurn();
    }

    //시간이 멈췄을 때 남은시간 전달해 주기
    public void SetTurnTimeRPC(PhotonTargets target, float time) {
        photonView.RPC("SetTurnTime", target, time);
    }
    [RPC]
    public void SetTurnTime(float time, PhotonMessageInfo info) {
        // The timer stops first, then the remaining time shown is set to the sender's value.
        PhotonTimer.SetTurnTimeStop(true);
        PrintTime.I.PrintTimeText = time;     // 남아있던 scene의 time을 프린트
        // PhaseTime is the time already used: a 20-second turn with 7 seconds left gives 13.
        TurnManager.I.PhaseTime = (float)PhotonTimer.gameturnseconds - time;       // 머물러있어야 할 시간
    }


    // 로딩창에서 시간이 흘러가는 것을 방지
    public void SetTurnTimeStopRPC(PhotonTargets target, bool stop) {
        photonView.RPC("SetTurnTimeStop", target, stop);
    }
    [RPC]
    public void SetTurnTimeStop(bool stop, PhotonMessageInfo info) {
        // Stops or resumes the turn timer on every target, based on the stop flag.
        PhotonTimer.SetTurnTimeStop(stop);
    }


    public void GameCutInRPC(PhotonTargets target, int nCharNum) {
        photonView.RPC("GameCutIn", target, nCharNum);
    }
    [RPC]
    public void GameCutIn(int nCharNum, PhotonMessageInfo info) {
        // The map background tint turns on, then three cut-in prefabs are created in the GameScene
        // center anchor.
        GameObject.Find("GameMapBg").GetComponent<MapBgColorTint>().ChageColor = true;
        HPrefabMng.I.CreatePrefab("4_CenterIn[GameScene]", E_H_RESOURCELOAD.E_CURRENTSCENE, "UI/CutIn/Center_Offset_GameScene(CutInBg)", -1.0f);
        HPrefabMng.I.CreatePrefab("4_CenterIn[GameScene]", E_H_RESOURCELOAD.E_CURRENTSCENE, "UI/CutIn/Center_Offset_GameScene(lightning)", -1.0f);
        GameObject pcPrefab = HPrefabMng.I.CreatePrefab("4_CenterIn[GameScene]", E_H_RESOURCELOAD.E_CURRENTSCENE, "UI/CutIn/Center_Offset_GameScene(Char)", -1.0f);
        // The character art is picked by sprite name, so char 1200 uses "Cutin_1200".
        pcPrefab.GetComponentInChildren<UISprite>().spriteName = "Cutin_" + nCharNum;
    }


    public void MissileMapOutRPC(PhotonTargets target, string MissileName) {
        photonView.RPC("MissileMapOut", target, MissileName);
    }
    [RPC]
    public void MissileMapOut(string MissileName) {
        GameObject pcMissile = GameObject.Find(MissileName);
        DestroyObject(pcMissile);
    }


    // 크리티컬 유니코드 출력
    public void ShowCriticalRPC(PhotonTargets target, string id) {
        photonView.RPC("ShowCritical", target, id);
    }
    [RPC]
    public void ShowCritical(string id) {
        GameObject pcTarget = GameObject.Find(id);
        if (!pcTarget) {
            return;
        }
        pcTarget.GetComponentInChildren<DamageCreateUI>().SendMessage("ShowCritical");
    }


    public void SummonRPC(PhotonTargets target, Vector3 pos) {
        photonView.RPC("Summon", target, pos);
    }
    [RPC]
    public void Summon(Vector3 pos, PhotonMessageInfo info) {
        // Moves the sender's character straight to the summoned position.
        GameObject pcTarget = GameObject.Find(info.sender.ToString());
        if (pcTarget == null) {
            return;
        }
        pcTarget.transform.position = pos;
    }

    // 바람의 세기
    public void WindRPC(PhotonTargets target, int step) {
        photonView.RPC("Wind", target, step);
    }
    [RPC]
    public void Wind(int step, PhotonMessageInfo info) {
        // Only the wind image is updated, using the step value from the master.
        JWindMng.I.SetWindImg(step);
    }

    // 5초 이내에 시작버튼을 눌렀는지
    public void SetStartLoadingRPC(PhotonTargets target, int nType) {
        photonView.RPC("SetStartLoading", target, nType);
    }
    [RPC]
    public void SetStartLoading(int nType, PhotonMessageInfo info) {
        // Stores the sent loading type in the local user info's game loading value.
        Mng.I.MeUserInfo.SetGameLoading(nType);
    }

    // 한판 바뀔 때마다 나올 수 있는 맵을 바꿔주기 위한 랜덤 맵 불러오기
    public void SetRandomMapRPC(PhotonTargets target, int nMap) {
        photonView.RPC("SetRandomMap", target, nMap);
    }
    [RPC]
    public void SetRandomMap(int nMap, PhotonMessageInfo info) {
        // Overwrites the local map number, so a map 6 setting becomes the map 0 to 5 that the
        // master drew.
        Mng.I.MeUserInfo.cRoomInfo.SetMapNum(nMap);
    }


    public void CreateLoadingPrefabRPC(PhotonTargets target) {
        photonView.RPC("CreateLoadingPrefab", target);
    }
    [RPC]
    public void CreateLoadingPrefab(PhotonMessageInfo info) {
        // Every target shows the common loading prefab on the popup layer.
        HPrefabMng.I.CreatePrefab("PopupOffset_IV", E_H_RESOURCELOAD.E_COMMON, "HLoadingPrefab", -50.0f, "LoadingPrefab1");
    }

    // GameStart 실패해서 룸상태 원래대로 돌려주기
    public void GameStartFailRPC(PhotonTargets target) {
        photonView.RPC("GameStartFail", target);
    }
    [RPC]
    public void GameStartFail(PhotonMessageInfo info) {
        // Only the master with the network in use clears each player's nSpawnIndex entry.
        if (ServerFunction.I.UseNetwork && ServerFunction.I.GetMasterControl()) {
            foreach (PhotonPlayer player in PhotonNetwork.playerList) {
                player.customProperties["nSpawnIndex"] = -1;
            }
        }
        // Each client destroys its own character over Photon, then returns to the game room scene
        // and raises the GameStartFail flag.
        PhotonNetwork.Destroy(FindMyObject.I.MeObject);
        HEtcMng.I.eRoomScene = E_H_3_LOBBYSCENE.E_HUSERBATTLEROOMSCENE;
        HEtcMng.I.LoadLevelAsync("10_GameRoom");
        Mng.I.MeUserInfo.GameStartFail = true;
    }

    public void GameLoadingFailRPC(PhotonTargets target) {
        photonView.RPC("GameLoadingFail", target);
    }
    [RPC]
    public void GameLoadingFail(PhotonMessageInfo info) {
        // Unlike GameStartFail, this does not destroy the local character or reset spawn indexes;
        // it only returns to the room and sets the flag.
        HEtcMng.I.eRoomScene = E_H_3_LOBBYSCENE.E_HUSERBATTLEROOMSCENE;
        HEtcMng.I.LoadLevelAsync("10_GameRoom");
        Mng.I.MeUserInfo.GameStartFail = true;
    }


    public void ObserverRPC(PhotonTargets target, string name) {
        photonView.RPC("Observer", target, name);
    }
    [RPC]
    public void Observer(string name, PhotonMessageInfo info) {
        // The named character must exist; its life is set to 0 and bLive to false, so ItemActive
        // ignores it.
        GameObject pcTarget = GameObject.Find(name);
        pcTarget.GetComponentInChildren<CMotionMng>().cCharRoot.nLife = 0;
        pcTarget.GetComponentInChildren<CMotionMng>().bLive = false;
        // The Img renderer and the IDLabelBack label under CharUI are hidden, so the observer's
        // character no longer shows on screen.
        pcTarget.transform.FindChild("Img").GetComponent<MeshRenderer>().enabled = false;
        pcTarget.transform.FindChild("CharUI").FindChild("IDLabelBack").gameObject.SetActiveRecursively(false);
    }

} // public class ServerRPCMng : Photon.MonoBehaviour {
