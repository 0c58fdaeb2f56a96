/*
 * Holds one player's lobby and battle state and mirrors most of it through the Photon player's
 * custom properties. Most Set methods store the value in a field and write it into
 * PlayerPhoton.customProperties under a key spelled like that field, then send the table with
 * SetCustomProperties. The write only happens when ServerFunction.I.UseNetwork is true,
 * PhotonNetwork is connected and PlayerPhoton is set; otherwise only the six ability setters keep
 * the value locally. The matching Get methods unbox the stored value, cache it and return it,
 * falling back to the cached field or a sentinel such as -1000, E_MAX or zero. UpdateUserInfo
 * refreshes a batch of cached fields, and UpdateDBUserInfo and ResetUserInfo push values out
 * through the setters.
 */
using UnityEngine;
[System.Serializable]
public class UserInfo : MonoBehaviour
{
	/// <summary>
	/// Photon player whose customProperties table backs the networked getters and setters. While it
	/// is null, the networked setters return without touching their field, and the getters return
	/// their fallback values.
	/// </summary>
	public PhotonPlayer PlayerPhoton = null;

	public long BattleIndex = 0;
	public Vector3 Vec3InMap = Vector3.zero;
	public float fSpeed = 5.0f;
	public HeroMoving HeroMoveScript = null;
	public CSpriteControl Sprite = null;
	public Camera UI2DCam = null;
	public bool bCalcFalg = false;
	/// <summary>
	/// Start creates an empty table here for non-AI players. UpdateDBUserInfo reads
	/// Mng.I.MeUserInfo.UserTable, not this instance's table.
	/// </summary>
	public GameCommon.PTypes_User UserTable = null;
    
	public UILabel IDLabel = null;
	public UILabel PswLabel = null;
	public UILabel EmailLabel = null;
	public UILabel NickLabel = null;

    public int ViewId = 0;
    public short Skill1 = 0;
    public short Skill2 = 0;
    public short Skill3 = 0;
    public bool GameStartFail = false;
	
	//---------------custom properties wrap---------------------
	public int nMaster = 0;
	/// <summary>
	/// UpdateUserInfo calls UpdateRoomInfo on this with no null check, so it must be assigned
	/// before the first networked refresh.
	/// </summary>
	public UserRoomInfo cRoomInfo = null;

	public E_DIR eDir;
	public E_WHO eWho;
	public E_STARTREADY eStartReadyBtnState;
	public E_TEAMCOLOR eTeamColor;

	public int nHp = 0;
	public float fX = 0;
	public float fY = 0;
	public float fZ = 0;
	/// <summary>
	/// Stored as short, and the custom property is boxed as short too, which GetCharNum relies on
	/// when it unboxes.
	/// </summary>
	public short nCharNum = 1000;
	public string sNickName;

    public int nCallState = 0;
    public int nMotion = 0;

	public int nGameLoading = 0;
	public int nGameStartLoading = 0;

	public float fPower = 0.0f;
	public float fAngle = 0.0f;
	public float BoomPosX = 0.0f;
	public float BoomPosY = 0.0f;
	public float BoomPosZ = 0.0f;

	/// <summary>
	/// Starts at -1, which GetMiniRoomPos returns offline until a networked write or read replaces
	/// it.
	/// </summary>
	public int MiniRoomPos = -1;
	public int nLevel = 0;
	public int nRank = 0;

	public int nAbilityAttack = 0;
	public int nAbilityDefence = 0;
	public int nAbilityRange = 0;
	public int nAbilityStamina = 0;
	public int nAbilitySpeed = 0;
	public int nAbilityJump = 0;

	/// <summary>
	/// Starts at -1, the same value GetSpawnIndex returns when online but unable to read.
	/// </summary>
	public int nSpawnIndex = -1;

	public E_J_GAMEMODE	GameMode = E_J_GAMEMODE.E_MAX;
    public GameCommon.PTypes_Friend Support=null;

	/// <summary>
	/// MemberwiseClone makes a shallow copy despite the name. Reference fields such as
	/// PlayerPhoton, UserTable, cRoomInfo and the labels are shared with the original, so the copy
	/// writes to the same Photon player.
	/// </summary>
	public UserInfo DeepCopy()
	{
		var go = (UserInfo)this.MemberwiseClone();
		return go;
	}
	/// <summary>
	/// Same shallow copy as DeepCopy, returned as object.
	/// </summary>
	public object Clone()
	{
		return this.MemberwiseClone();
	}
	/// <summary>
	/// Clears the three skill slots, overriding any value set before Start runs. The scene must
	/// contain a GameObject named "2D Camera"; otherwise GameObject.Find returns null and the
	/// GetComponent call fails.
	/// </summary>
	void Start()
	{
        Skill1 = 0;
        Skill2 = 0;
        Skill3 = 0;

        // AI players keep whatever UserTable was assigned to them, which may be null.
        if (eWho != E_WHO.E_AI)
		{
			UserTable = new GameCommon.PTypes_User();
		}

		Sprite = transform.GetComponentInChildren<CSpriteControl>();
		UI2DCam = GameObject.Find("2D Camera").GetComponent<Camera>();
	}
	
	void Update()
	{
	}

	/// <summary>
	/// The field is only updated when the network write can happen, so calling this offline leaves
	/// nMaster unchanged. The whole customProperties table is passed to SetCustomProperties, so
	/// keys set earlier are sent along with this one.
	/// </summary>
	public void SetMaster(int nGab)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true && PhotonNetwork.connected == true && PlayerPhoton != null)
		{
			nMaster = nGab;
			PlayerPhoton.customProperties["nMaster"] = nMaster;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}
	
	/// <summary>
	/// Offline it returns the cached value. When online but disconnected or unbound, it returns
	/// -1000 without changing nMaster. The "nMaster" key must already hold a boxed int, as
	/// SetMaster stores it, or the unboxing cast fails.
	/// </summary>
	public int GetMaster()
	{
		if (ServerFunction.I.UseNetwork == false)
			return nMaster;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				nMaster = (int)PlayerPhoton.customProperties["nMaster"];
				return nMaster;
			}
			return -1000;
		}
		return nMaster;
	}

	/// <summary>
	/// The enum goes into the table as its int value, which GetDir maps back.
	/// </summary>
	public void SetDir(E_DIR eDirection)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true && PhotonNetwork.connected == true && PlayerPhoton != null)
		{
			eDir = eDirection;
			PlayerPhoton.customProperties["eDir"] = (int)eDirection;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

    /// <summary>
    /// Offline it returns E_MAX rather than the cached eDir, and unlike several other getters it
    /// has no AI shortcut.
    /// </summary>
    public E_DIR GetDir()
	{
		if (ServerFunction.I.UseNetwork == false)
			return E_DIR.E_MAX;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				int nGab = (int)PlayerPhoton.customProperties["eDir"];

				// Only 0 maps to E_LEFT; any other stored value, such as 1 or 5, reads as E_RIGHT.
				if (nGab == 0)
					eDir = E_DIR.E_LEFT;
				else
					eDir = E_DIR.E_RIGHT;

				return eDir;
			}
			return E_DIR.E_MAX;
		}
		return E_DIR.E_MAX;
	}

	/// <summary>
	/// Sets the field only and never reaches Photon, so eWho stays local. Several getters check it
	/// to return cached values for AI players without reading Photon.
	/// </summary>
	public void SetWho(E_WHO eWhoAreYou)
	{
		{
			eWho = eWhoAreYou;
		}
	}

    public E_WHO GetWho()
	{
		return eWho;
	}

	/// <summary>
	/// Stores the enum as its int value, which GetStartReady maps back through a switch.
	/// </summary>
	public void SetStartReady(E_STARTREADY eStartReady)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			eStartReadyBtnState = eStartReady;
			PlayerPhoton.customProperties["eStartReadyBtnState"] = (int)eStartReadyBtnState;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// AI players and offline play get the cached state. Online but disconnected or unbound gives
	/// E_MAX.
	/// </summary>
	public E_STARTREADY GetStartReady()
	{
		if (E_WHO.E_AI == GetWho())
			return eStartReadyBtnState;

		if (ServerFunction.I.UseNetwork == false)
			return eStartReadyBtnState;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				int eReadyState = (int) PlayerPhoton.customProperties["eStartReadyBtnState"];
				// Only 0, 1 and 2 are mapped. Any other stored value, such as 3, leaves
				// eStartReadyBtnState as it was, and that earlier state is returned.
				switch (eReadyState)
				{
					case 0:
						eStartReadyBtnState = E_STARTREADY.E_NOREADY;
						break;
					case 1:
						eStartReadyBtnState = E_STARTREADY.E_CLICKREADY;
						break;
					case 2:
						eStartReadyBtnState = E_STARTREADY.E_NOSTART;
						break;
				}

				return eStartReadyBtnState;
			}
			return E_STARTREADY.E_MAX;
		}
		return eStartReadyBtnState;
	}

	/// <summary>
	/// Stores the team as its int value, which GetTeamColor maps back.
	/// </summary>
	public void SetTeamColor(E_TEAMCOLOR eTeam)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			eTeamColor = eTeam;
			PlayerPhoton.customProperties["eTeamColor"] = (int)eTeamColor;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// AI players get the cached colour. Offline play gets E_MAX rather than the cache, since
	/// SetTeamColor never fills the field offline.
	/// </summary>
	public E_TEAMCOLOR GetTeamColor()
	{
		if ( E_WHO.E_AI == GetWho() )
			return eTeamColor;

		if (ServerFunction.I.UseNetwork == false)
			return E_TEAMCOLOR.E_MAX;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				int eTeam = (int)PlayerPhoton.customProperties["eTeamColor"];

				// Only 0 maps to E_RED; every other stored value reads as E_BLUE.
				if (eTeam == 0)
					eTeamColor = E_TEAMCOLOR.E_RED;
				else
					eTeamColor = E_TEAMCOLOR.E_BLUE;

				return eTeamColor;
			}
			return E_TEAMCOLOR.E_MAX;
		}
		return E_TEAMCOLOR.E_MAX;
	}

	/// <summary>
	/// Narrows the value to short before storing it.
	/// </summary>
	public void SetCharNum(int nNum)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			// Values outside the short range wrap; for example, 40000 becomes -25536.
			nCharNum = (short)nNum;
			PlayerPhoton.customProperties["nCharNum"] = nCharNum;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// AI players and offline play get the cached number. Online but disconnected or unbound
	/// returns -1000.
	/// </summary>
	public int GetCharNum()
	{
		if (E_WHO.E_AI == GetWho())
			return nCharNum;

		if (ServerFunction.I.UseNetwork == false)
			return nCharNum;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				// Unboxes as short to match what SetCharNum stores; an int stored under this key
				// would make the cast fail.
				nCharNum = (short)PlayerPhoton.customProperties["nCharNum"];
				return nCharNum;
			}
			return -1000;
		}
		return nCharNum;
	}

	public void SetHp(int nNum)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			nHp = nNum;
			PlayerPhoton.customProperties["nHp"] = nHp;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// Unlike most getters, every fallback path returns the cached nHp instead of a sentinel.
	/// </summary>
	public int GetHp()
	{
		if (ServerFunction.I.UseNetwork == false)
			return nHp;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				nHp = (int)PlayerPhoton.customProperties["nHp"];
				return nHp;
			}
			return nHp;
		}
		return nHp;
	}

	//---pos
	public void SetPos(Vector3 PosVec3)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			fX = PosVec3.x;
			fY = PosVec3.y;
			fZ = PosVec3.z;
			PlayerPhoton.customProperties["fX"] = fX;
			PlayerPhoton.customProperties["fY"] = fY;
			PlayerPhoton.customProperties["fZ"] = fZ;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// Offline, or online but unable to read, it returns (-1000, -1000, -1000). That keeps the
	/// fallback distinct from the origin that ResetUserInfo writes.
	/// </summary>
	public Vector3 GetPos()
	{
		if (ServerFunction.I.UseNetwork == false)
			return new Vector3(-1000.0f, -1000.0f, -1000.0f);

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				// Each key is unboxed as float, matching the float fields SetPos stores, and the
				// read also refreshes the fX/fY/fZ cache.
				Vector3 vec = new Vector3();
				vec.x = (float)PlayerPhoton.customProperties["fX"];
				vec.y = (float)PlayerPhoton.customProperties["fY"];
				vec.z = (float)PlayerPhoton.customProperties["fZ"];
				fX = vec.x;
				fY = vec.y;
				fZ = vec.z;
				return vec;
			}
			return new Vector3(-1000.0f, -1000.0f, -1000.0f);
		}
		return new Vector3(-1000.0f, -1000.0f, -1000.0f);
	}

	/// <summary>
	/// Stores the loading value as an int under "nGameLoading"; offline the field is left
	/// unchanged.
	/// </summary>
	public void SetGameLoading(int loading)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			nGameLoading = loading;
			PlayerPhoton.customProperties["nGameLoading"] = loading;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}
	/// <summary>
	/// Every fallback returns 0 and leaves nGameLoading untouched, so a stale cache survives a
	/// disconnect.
	/// </summary>
	public int GetGameLoading()
	{
		if (ServerFunction.I.UseNetwork == false)
			return 0;


		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				int loading = (int)PlayerPhoton.customProperties["nGameLoading"];
				nGameLoading = loading;
				return nGameLoading;
			}
		}
		return 0;
	}

	/// <summary>
	/// Stores the value as an int under "nGameStartLoading"; offline nothing changes.
	/// </summary>
	public void SetGameStartLoading(int loading)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			nGameStartLoading = loading;
			PlayerPhoton.customProperties["nGameStartLoading"] = loading;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}
	/// <summary>
	/// Same pattern as GetGameLoading for the "nGameStartLoading" key; fallbacks return 0 and leave
	/// the cache as it was.
	/// </summary>
	public int GetGameStartLoading()
	{
		if (ServerFunction.I.UseNetwork == false)
			return 0;


		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				int loading = (int)PlayerPhoton.customProperties["nGameStartLoading"];
				nGameStartLoading = loading;
				return nGameStartLoading;
			}
		}
		return 0;
	}

	//---nickname
	public void SetNickName(string sName)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			sNickName = sName;
			PlayerPhoton.customProperties["sNickName"] = sNickName;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// AI players and offline play get the cached name. Online but disconnected or unbound returns
	/// null rather than the cache.
	/// </summary>
	public string GetNickName()
	{
		if (E_WHO.E_AI == GetWho())
			return sNickName;

		if (ServerFunction.I.UseNetwork == false)
			return sNickName;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				sNickName = (string)PlayerPhoton.customProperties["sNickName"];
				return sNickName;
			}
			return null;
		}
		return sNickName;
	}

	//---callstate
	public void SetCallState(int callstate)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			nCallState = callstate;
			PlayerPhoton.customProperties["nCallState"] = nCallState;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// Offline it returns the cache. Online but unable to read it returns 0 without changing
	/// nCallState.
	/// </summary>
	public int GetCallState()
	{
		if (ServerFunction.I.UseNetwork == false)
			return nCallState;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				nCallState = (int)PlayerPhoton.customProperties["nCallState"];
				return nCallState;
			}
			return 0;
		}
		return nCallState;
	}

	//---motion
	public void SetMotion(int motion)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			nMotion = motion;
			PlayerPhoton.customProperties["nMotion"] = nMotion;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// Offline it returns the cache. Online but unable to read it returns 0 without changing
	/// nMotion.
	/// </summary>
	public int GetMotion()
	{
		if (ServerFunction.I.UseNetwork == false)
			return nMotion;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				nMotion = (int)PlayerPhoton.customProperties["nMotion"];
				return nMotion;
			}
			return 0;
		}
		return nMotion;
	}

	//---power
	public void SetPower(float power)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			fPower = power;
			PlayerPhoton.customProperties["fPower"] = fPower;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// Offline it returns the cache. Online but unable to read it returns 0.0f without changing
	/// fPower.
	/// </summary>
	public float GetPower()
	{
		if (ServerFunction.I.UseNetwork == false)
			return fPower;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				fPower = (float)PlayerPhoton.customProperties["fPower"];
				return fPower;
			}
			return 0.0f;
		}
		return fPower;
	}

	//---angle
	public void SetAngle(float angle)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			fAngle = angle;
			PlayerPhoton.customProperties["fAngle"] = fAngle;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// Offline it returns the cache. Online but unable to read it returns 0.0f without changing
	/// fAngle.
	/// </summary>
	public float GetAngle()
	{
		if (ServerFunction.I.UseNetwork == false)
			return fAngle;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				fAngle = (float)PlayerPhoton.customProperties["fAngle"];
				return fAngle;
			}
			return 0.0f;
		}
		return fAngle;
	}

	/// <summary>
	/// Writes the vector components both to the cache and to three keys, sent in one call.
	/// </summary>
	public void SetBoomPos(Vector3 pos)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			BoomPosX = pos.x;
			BoomPosY = pos.y;
			BoomPosZ = pos.z;
			PlayerPhoton.customProperties["BoomPosX"] = pos.x;
			PlayerPhoton.customProperties["BoomPosY"] = pos.y;
			PlayerPhoton.customProperties["BoomPosZ"] = pos.z;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// Every fallback returns Vector3.zero, which cannot be told apart from a position stored at
	/// the origin. A successful read refreshes the three cached components before building the
	/// vector.
	/// </summary>
	public Vector3 GetBoomPos()
	{
		if (ServerFunction.I.UseNetwork == false)
			return Vector3.zero;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				BoomPosX = (float)PlayerPhoton.customProperties["BoomPosX"];
				BoomPosY = (float)PlayerPhoton.customProperties["BoomPosY"];
				BoomPosZ = (float)PlayerPhoton.customProperties["BoomPosZ"];

				Vector3 pos = Vector3.zero;
				pos.x = BoomPosX;
				pos.y = BoomPosY;
				pos.z = BoomPosZ;

				return pos;
			}
			return Vector3.zero;
		}
		return Vector3.zero;
	}

	/// <summary>
	/// Stores the slot as an int under "MiniRoomPos"; offline the field is left unchanged.
	/// </summary>
	public void SetMiniRoomPos(int RoomPos)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			MiniRoomPos = RoomPos;
			PlayerPhoton.customProperties["MiniRoomPos"] = RoomPos;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// Offline it returns the cache, which starts at -1. Online but unable to read it returns 0
	/// instead.
	/// </summary>
	public int GetMiniRoomPos()
	{
		if (ServerFunction.I.UseNetwork == false)
			return MiniRoomPos;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				MiniRoomPos = (int)PlayerPhoton.customProperties["MiniRoomPos"];
				return MiniRoomPos;
			}
			return 0;
		}
		return MiniRoomPos;
	}

	/// <summary>
	/// Stores the int under "nLevel"; UpdateDBUserInfo fills it from the character table.
	/// </summary>
	public void SetLevel(int level)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			nLevel = level;
			PlayerPhoton.customProperties["nLevel"] = level;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// AI players and offline play get the cached level. Online but unable to read returns 0.
	/// </summary>
	public int GetLevel()
	{
		if (E_WHO.E_AI == GetWho())
			return nLevel;

		if (ServerFunction.I.UseNetwork == false)
			return nLevel;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				nLevel = (int)PlayerPhoton.customProperties["nLevel"];
				return nLevel;
			}
			return 0;
		}
		return nLevel;
	}

	/// <summary>
	/// Stores the int under "nRank"; UpdateUserInfo does not refresh it, so remote readers must
	/// call GetRank directly.
	/// </summary>
	public void SetRank(int rank)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			nRank = rank;
			PlayerPhoton.customProperties["nRank"] = nRank;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// AI players and offline play get the cached rank. Online but unable to read returns 0.
	/// </summary>
	public int GetRank()
	{
		if (E_WHO.E_AI == GetWho())
			return nRank;

		if (ServerFunction.I.UseNetwork == false)
			return nRank;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				nRank = (int)PlayerPhoton.customProperties["nRank"];
				return nRank;
			}
			return 0;
		}
		return nRank;
	}

	/// <summary>
	/// Unlike the non-ability setters, offline play still stores the value locally, so
	/// GetAbilityAttack returns it offline. The five other ability setters follow the same pattern.
	/// </summary>
	public void SetAbilityAttack(int attack)
	{
		if (ServerFunction.I.UseNetwork == false)
		{
			this.nAbilityAttack = attack;
			return;
		}

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			this.nAbilityAttack = attack;
			PlayerPhoton.customProperties["nAbilityAttack"] = attack;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// Offline it returns the local value. Online but unable to read it returns 0 without changing
	/// the cache.
	/// </summary>
	public int GetAbilityAttack()
	{
		if (ServerFunction.I.UseNetwork == false)
			return nAbilityAttack;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				nAbilityAttack = (int)PlayerPhoton.customProperties["nAbilityAttack"];
				return nAbilityAttack;
			}
			return 0;
		}
		return nAbilityAttack;
	}

	/// <summary>
	/// Offline it stores defence locally. Online it stores and sends it only when connected and
	/// bound.
	/// </summary>
	public void SetAbilityDefence(int defence)
	{
		if (ServerFunction.I.UseNetwork == false)
		{
			this.nAbilityDefence = defence;
			return;
		}

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			this.nAbilityDefence = defence;
			PlayerPhoton.customProperties["nAbilityDefence"] = defence;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	public int GetAbilityDefence()
	{
		if (ServerFunction.I.UseNetwork == false)
			return nAbilityDefence;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				nAbilityDefence = (int)PlayerPhoton.customProperties["nAbilityDefence"];
				return nAbilityDefence;
			}
			return 0;
		}
		return nAbilityDefence;
	}

	/// <summary>
	/// Offline it stores range locally. Online it stores and sends it only when connected and
	/// bound.
	/// </summary>
	public void SetAbilityRange(int range)
	{
		if (ServerFunction.I.UseNetwork == false)
		{
			this.nAbilityRange = range;
			return;
		}

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			this.nAbilityRange = range;
			PlayerPhoton.customProperties["nAbilityRange"] = range;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	public int GetAbilityRange()
	{
		if (ServerFunction.I.UseNetwork == false)
			return nAbilityRange;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				nAbilityRange = (int)PlayerPhoton.customProperties["nAbilityRange"];
				return nAbilityRange;
			}
			return 0;
		}
		return nAbilityRange;
	}

	/// <summary>
	/// Offline it stores stamina locally. Online it stores and sends it only when connected and
	/// bound.
	/// </summary>
	public void SetAbilityStamina(int stamina)
	{
		if (ServerFunction.I.UseNetwork == false)
		{
			this.nAbilityStamina = stamina;
			return;
		}

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			this.nAbilityStamina = stamina;
			PlayerPhoton.customProperties["nAbilityStamina"] = stamina;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	public int GetAbilityStamina()
	{
		if (ServerFunction.I.UseNetwork == false)
			return nAbilityStamina;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				nAbilityStamina = (int)PlayerPhoton.customProperties["nAbilityStamina"];
				return nAbilityStamina;
			}
			return 0;
		}
		return nAbilityStamina;
	}

	/// <summary>
	/// Offline it stores speed locally. Online it stores and sends it only when connected and
	/// bound.
	/// </summary>
	public void SetAbilitySpeed(int speed)
	{
		if (ServerFunction.I.UseNetwork == false)
		{
			this.nAbilitySpeed = speed;
			return;
		}

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			this.nAbilitySpeed = speed;
			PlayerPhoton.customProperties["nAbilitySpeed"] = speed;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	public int GetAbilitySpeed()
	{
		if (ServerFunction.I.UseNetwork == false)
			return nAbilitySpeed;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				nAbilitySpeed = (int)PlayerPhoton.customProperties["nAbilitySpeed"];
				return nAbilitySpeed;
			}
			return 0;
		}
		return nAbilitySpeed;
	}

	/// <summary>
	/// Offline it stores jump locally. Online it stores and sends it only when connected and bound.
	/// </summary>
	public void SetAbilityJump(int jump)
	{
		if (ServerFunction.I.UseNetwork == false)
		{
			this.nAbilityJump = jump;
			return;
		}

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			this.nAbilityJump = jump;
			PlayerPhoton.customProperties["nAbilityJump"] = jump;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	public int GetAbilityJump()
	{
		if (ServerFunction.I.UseNetwork == false)
			return nAbilityJump;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				nAbilityJump = (int)PlayerPhoton.customProperties["nAbilityJump"];
				return nAbilityJump;
			}
			return 0;
		}
		return nAbilityJump;
	}

	//----chracter spawn index start
	public void SetSpawnIndex(int SpawnIndex)
	{
		if (ServerFunction.I.UseNetwork == false)
			return;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == false || PlayerPhoton == null)
				return;

			nSpawnIndex = SpawnIndex;
			PlayerPhoton.customProperties["nSpawnIndex"] = SpawnIndex;
			PlayerPhoton.SetCustomProperties(PlayerPhoton.customProperties);
		}
	}

	/// <summary>
	/// Offline it returns the cache. Online but unable to read it returns -1, matching the field's
	/// default.
	/// </summary>
	public int GetSpawnIndex()
	{
		if (ServerFunction.I.UseNetwork == false)
			return nSpawnIndex;

		if (ServerFunction.I.UseNetwork == true)
		{
			if (PhotonNetwork.connected == true && PlayerPhoton != null)
			{
				nSpawnIndex = (int)PlayerPhoton.customProperties["nSpawnIndex"];
				return nSpawnIndex;
			}
			return -1;
		}
		return nSpawnIndex;
	}
	//----chracter spawn index end

	public bool UpdateUserInfo()
	{
		if ( ServerFunction.I.UseNetwork == true && PlayerPhoton != null )
		{
			//--master
			Mng.I.UpdateMasterState();
			// The return values are discarded; each getter is called for its side effect of
			// caching the custom property into its field.
			GetMaster();

			//--team
			GetTeamColor();

			//--char 
			GetCharNum();

			//--ready 
			GetStartReady();

			//--nickname
			GetNickName();

			//-----loading
			GetGameLoading();
			GetGameStartLoading();
		
			//--boompos
			GetBoomPos();

			//--room pos
			GetMiniRoomPos();
			
			//--level
			GetLevel();

			//--ability
			GetAbilityDefence();
			GetAbilityStamina();
			GetAbilityRange();
			GetAbilityAttack();
			GetAbilitySpeed();
			GetAbilityJump();

			//--character spawn index
			GetSpawnIndex();


			// Runs after the cached fields are refreshed, so the room info sees the new values;
			// cRoomInfo must not be null here.
			cRoomInfo.UpdateRoomInfo();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Each setter still checks the network and connection itself, so offline this writes nothing.
	/// Each of the five calls sends the property table separately.
	/// </summary>
	public void ResetUserInfo()
	{
		if ( PlayerPhoton != null )
		{
			SetMaster(0);
			SetDir(E_DIR.E_RIGHT);
			SetStartReady(E_STARTREADY.E_NOREADY);
			SetTeamColor(E_TEAMCOLOR.E_RED);
			SetPos(new Vector3(0.0f,0.0f,0.0f));
		}
		
	}

	/// <summary>
	/// Always reads the local player's table through Mng.I.MeUserInfo, whichever UserInfo this is,
	/// and pushes those values into this instance's Photon player.
	/// </summary>
	public void UpdateDBUserInfo()
	{
		SetNickName(Mng.I.MeUserInfo.UserTable.nick);       
		SetCharNum(Mng.I.MeUserInfo.UserTable.character);

		SetRank(Mng.I.MeUserInfo.UserTable.rank);

		// Rounds the character number down to its hundred to form the CharacterDic key; for
		// example, 1234 / 100 = 12, times 100 gives 1200. That key must exist in CharacterDic or
		// the lookups below fail.
		short GetChacterNumberPenul = (short)((Mng.I.MeUserInfo.UserTable.character / 100 )*100);
		SetLevel(Mng.I.MeUserInfo.UserTable.CharacterDic[GetChacterNumberPenul].level);        

		//--ability
		SetAbilityAttack(Mng.I.MeUserInfo.UserTable.CharacterDic[GetChacterNumberPenul].attributes.attack + Mng.I.MeUserInfo.UserTable.CharacterDic[GetChacterNumberPenul].addition_attributes.attack);
		SetAbilityDefence(Mng.I.MeUserInfo.UserTable.CharacterDic[GetChacterNumberPenul].attributes.defence + Mng.I.MeUserInfo.UserTable.CharacterDic[GetChacterNumberPenul].addition_attributes.defence);
		SetAbilityStamina(Mng.I.MeUserInfo.UserTable.CharacterDic[GetChacterNumberPenul].attributes.stamina + Mng.I.MeUserInfo.UserTable.CharacterDic[GetChacterNumberPenul].addition_attributes.stamina);
		SetAbilityRange(Mng.I.MeUserInfo.UserTable.CharacterDic[GetChacterNumberPenul].attributes.range + Mng.I.MeUserInfo.UserTable.CharacterDic[GetChacterNumberPenul].addition_attributes.range);
		SetAbilitySpeed(Mng.I.MeUserInfo.UserTable.CharacterDic[GetChacterNumberPenul].attributes.speed + Mng.I.MeUserInfo.UserTable.CharacterDic[GetChacterNumberPenul].addition_attributes.speed);
		SetAbilityJump(Mng.I.MeUserInfo.UserTable.CharacterDic[GetChacterNumberPenul].attributes.jump + Mng.I.MeUserInfo.UserTable.CharacterDic[GetChacterNumberPenul].addition_attributes.jump);
	}

	public void UpDownMoveUser()
	{
	}

	public void UpDownMoveAI()
	{
	}
	
	public void SummonUser()
	{
	}
}
