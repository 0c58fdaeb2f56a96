using UnityEngine;
using System.Collections;

/// <summary>
/// A character's state machine. It sits on the character's "MotionState" child beside the CState
/// motions, turns the keys pressed in pnKeyStates into the motion to run (by number, as
/// E_CHAR_KEY_STATE and E_CHAR_MOTION_STATE count them), runs it, and holds the character's battle
/// values. The local player's keys come from the buttons and the touch; the AI presses its keys from
/// CAIControlManager; other players' motions come by RPC through ChangeState.
/// </summary>
public class CMotionMng : MonoBehaviour
{
	public CCharRoot cCharRoot;
	public GameObject AimGame;			// aim marker made while aiming

	public CState[] pcStates = new CState[(int)E_CHAR_MOTION_STATE.E_CH_MAX];
	public int[] pnKeyStates = new int[(int)E_CHAR_KEY_STATE.E_CH_KEY_MAX];
	[HideInInspector] public CState cStateCurrent;
	[HideInInspector] public int nCurKeyStateNum = -1;

	[HideInInspector] public UserInfo UInfo;
	[HideInInspector] public CSpriteControl cSpriteCtrl;
	[HideInInspector] public CUnitMapCollision cUMCollision;
	[HideInInspector] public CItemStartEffect cItem;
	[HideInInspector] public Collider UnitCollider;
	[HideInInspector] public Collider AimCollider;

	public E_WHO eWho;
	public E_DIR eCharDir = E_DIR.E_RIGHT;
	public E_TT GameMode;

	public int Ability_Attack;
	public int Ability_Defence;

	public bool bLive = true;
	public bool bShot = false;			// shot this turn (set on entering the aim)
	public bool bAimAble = true;
	public bool bSpecialClick = false;
	public bool bShield = false;
	public bool bSuddenApply = false;
	public bool UseItem = false;
	public bool bCreateMissile = false;
	public bool AimPause = false;
	public bool AimDealyStart = false;	// timed mode: aiming waits cCharRoot.AimDealyTime after a shot
	public bool UnitCollision = false;	// standing on another unit

	public int MissileCnt = 0;			// missiles fired, for their names
	public int MissileLiveCnt = 0;		// missiles of this character still flying
	public int TotalDamage = 0;
	public int KillCount = 0;

	float fAimDealyTime = 0.0f;

	/// <summary>
	/// The first pressed key in this order picks the motion; with none the character stands.
	/// </summary>
	static readonly E_CHAR_KEY_STATE[] peKeyOrder =
	{
		E_CHAR_KEY_STATE.E_CH_KEY_DIE,
		E_CHAR_KEY_STATE.E_CH_KEY_DAMAGE,
		E_CHAR_KEY_STATE.E_CH_KEY_SHOT,
		E_CHAR_KEY_STATE.E_CH_KEY_JUMP,
		E_CHAR_KEY_STATE.E_CH_KEY_FALL,
		E_CHAR_KEY_STATE.E_CH_KEY_AIM,
		E_CHAR_KEY_STATE.E_CH_KEY_LEFT,
		E_CHAR_KEY_STATE.E_CH_KEY_RIGHT,
	};

	/// <summary>
	/// The HUD's move gauge, which the local player's moves and items use.
	/// </summary>
	public StateGauge MoveGauge
	{
		get { return GameObject.Find("MoveGauge").GetComponent<StateGauge>(); }
	}

	void Start()
	{
		UInfo = transform.parent.GetComponent<UserInfo>();
		cSpriteCtrl = transform.parent.GetComponentInChildren<CSpriteControl>();
		cUMCollision = GameObject.Find("Director").GetComponent<CUnitMapCollision>();
		cItem = transform.parent.GetComponentInChildren<CItemStartEffect>();
		UnitCollider = collider;
		AimCollider = transform.parent.FindChild("AimCollision").collider;

		// Every client has the other players' characters too: only its own is E_ME.
		eWho = UInfo.eWho;
		if (eWho == E_WHO.E_ME && FindMyObject.I.MeObject != transform.parent.gameObject)
			eWho = E_WHO.E_OTHER;
		// Another player's character goes by its player's name, as on its own client: the RPCs that
		// its client sends find it by the sender's name.
		if (eWho == E_WHO.E_OTHER && UInfo.PlayerPhoton != null)
			transform.parent.name = UInfo.PlayerPhoton.ToString();
		GameMode = UInfo.cRoomInfo.eTurnTime;
		Ability_Attack = UInfo.nAbilityAttack;
		Ability_Defence = UInfo.nAbilityDefence;

		// Stand, walk, special fire, stun and sudden death have no motion component: those states
		// are empty, and the walk is this manager's own (Walk).
		pcStates[(int)E_CHAR_MOTION_STATE.E_CH_AIM] = GetComponent<CMotionAim>();
		pcStates[(int)E_CHAR_MOTION_STATE.E_CH_JUMP] = GetComponent<CMotionJump>();
		pcStates[(int)E_CHAR_MOTION_STATE.E_CH_FALL] = GetComponent<CMotionFall>();
		pcStates[(int)E_CHAR_MOTION_STATE.E_CH_SHOT] = GetComponent<CMotionShot>();
		pcStates[(int)E_CHAR_MOTION_STATE.E_CH_DIE] = GetComponent<CMotionDie>();
		pcStates[(int)E_CHAR_MOTION_STATE.E_CH_DAMAGE] = GetComponent<CMotionDamage>();

		nCurKeyStateNum = -1;
		cStateCurrent = null;
		ChangeState(ref pcStates[(int)E_CHAR_MOTION_STATE.E_CH_STAND], (int)E_CHAR_MOTION_STATE.E_CH_STAND);
	}

	void Update()
	{
		// A character whose life is gone dies.
		if (bLive && cCharRoot.nLife <= 0)
			bLive = false;

		// This client presses the keys of its own character, and of the AI when it has master
		// control; the others' motions arrive by RPC.
		if (eWho == E_WHO.E_ME || (eWho == E_WHO.E_AI && ServerFunction.I.GetMasterControl()))
		{
			if (!bLive)
				pnKeyStates[(int)E_CHAR_KEY_STATE.E_CH_KEY_DIE] = 1;
			if (eWho == E_WHO.E_ME)
				KeyStateUpdate();
			UpdateStates();
		}

		if (AimDealyStart)
		{
			fAimDealyTime += Time.deltaTime;
			if (fAimDealyTime >= cCharRoot.AimDealyTime)
			{
				AimDealyStart = false;
				fAimDealyTime = 0.0f;
			}
		}

		if (cStateCurrent != null)
			cStateCurrent.Execute(Time.deltaTime);
		else if (nCurKeyStateNum == (int)E_CHAR_MOTION_STATE.E_CH_WALK)
			Walk(Time.deltaTime);
	}

	/// <summary>
	/// A step of the walk: the left or right key moves the character along the ground at its speed
	/// (UserInfo.fSpeed), unless ground as high as half its radius stands in the way; off a ledge
	/// it goes on in the air and the fall key takes over. The local player's steps spend the move
	/// gauge.
	/// </summary>
	void Walk(float fDt)
	{
		bool bLeft = pnKeyStates[(int)E_CHAR_KEY_STATE.E_CH_KEY_LEFT] == 1;
		Vector3 vPos = transform.parent.position;
		vPos.x += (bLeft ? -UInfo.fSpeed : UInfo.fSpeed) * fDt;
		if (bLeft ? cUMCollision.CollisionUnitLeft(vPos, cCharRoot.fRadius) : cUMCollision.CollisionUnitRight(vPos, cCharRoot.fRadius))
			return;
		cUMCollision.CollisionUnit(vPos, cCharRoot.fRadius, out vPos);
		transform.parent.position = vPos;
		if (eWho == E_WHO.E_ME)
			MoveGauge.DecreaseGauge();
	}

	/// <summary>
	/// The local player's keys: the move and jump buttons and the aim touch work on the player's own
	/// live turn; the fall key is down while nothing is underfoot.
	/// </summary>
	void KeyStateUpdate()
	{
		bool bMyTurn = bLive && TurnManager.I.GetUpdateTurn() && TurnManager.I.GetNowTurn() == transform.parent.gameObject;

		pnKeyStates[(int)E_CHAR_KEY_STATE.E_CH_KEY_LEFT] = (bMyTurn && MoveButton.nMoveButton == 1) ? 1 : 0;
		pnKeyStates[(int)E_CHAR_KEY_STATE.E_CH_KEY_RIGHT] = (bMyTurn && MoveButton.nMoveButton == 2) ? 1 : 0;
		if (pnKeyStates[(int)E_CHAR_KEY_STATE.E_CH_KEY_LEFT] == 1)
		{
			eCharDir = E_DIR.E_LEFT;
			cSpriteCtrl.Mirror = true;
		}
		else if (pnKeyStates[(int)E_CHAR_KEY_STATE.E_CH_KEY_RIGHT] == 1)
		{
			eCharDir = E_DIR.E_RIGHT;
			cSpriteCtrl.Mirror = false;
		}

		pnKeyStates[(int)E_CHAR_KEY_STATE.E_CH_KEY_JUMP] = (bMyTurn && MoveButton.bJumpClick) ? 1 : 0;

		Vector3 vPos;
		bool bGround = cUMCollision.CollisionUnit(transform.parent.position, cCharRoot.fRadius, out vPos) || UnitCollision;
		pnKeyStates[(int)E_CHAR_KEY_STATE.E_CH_KEY_FALL] = bGround ? 0 : 1;

		// Aiming starts with a touch on the character's aim collider and lasts while it is held.
		TouchPhaseEnum phase;
		bool bTouch = CTouchManager.GetTouchPhase(0, out phase) && phase != TouchPhaseEnum.ENDED && phase != TouchPhaseEnum.CANCELED;
		if (pnKeyStates[(int)E_CHAR_KEY_STATE.E_CH_KEY_AIM] == 0)
		{
			if (bMyTurn && bAimAble && !bShot && !AimDealyStart && bTouch && phase == TouchPhaseEnum.BEGAN
				&& CTouchManager.GetTouchDownCollider(1000.0f) == AimCollider.gameObject)
			{
				pnKeyStates[(int)E_CHAR_KEY_STATE.E_CH_KEY_AIM] = 1;
			}
		}
		else if (!bTouch || !bMyTurn)
		{
			pnKeyStates[(int)E_CHAR_KEY_STATE.E_CH_KEY_AIM] = 0;
		}
	}

	void UpdateStates()
	{
		int nState = (int)E_CHAR_MOTION_STATE.E_CH_STAND;
		for (int i = 0; i < peKeyOrder.Length; i++)
		{
			if (pnKeyStates[(int)peKeyOrder[i]] == 1)
			{
				if (peKeyOrder[i] == E_CHAR_KEY_STATE.E_CH_KEY_LEFT || peKeyOrder[i] == E_CHAR_KEY_STATE.E_CH_KEY_RIGHT)
					nState = (int)E_CHAR_MOTION_STATE.E_CH_WALK;
				else
					nState = (int)peKeyOrder[i];
				break;
			}
		}
		ChangeState(ref pcStates[nState], nState);
	}

	/// <summary>
	/// Leaves the current motion and enters the new one; the same number again changes nothing.
	/// An empty state leaves the character with no motion running; standing and walking play
	/// their loops.
	/// </summary>
	public void ChangeState(ref CState pNewState, int nNum)
	{
		if (nCurKeyStateNum == nNum)
			return;

		if (cStateCurrent != null)
			cStateCurrent.Exit();
		// A fall hides the jump button (CMotionFall); it shows again once the faller stands.
		if (nCurKeyStateNum == (int)E_CHAR_MOTION_STATE.E_CH_FALL)
			MoveButton.bJumpBtnShow = true;
		cStateCurrent = pNewState;
		nCurKeyStateNum = nNum;
		if (cStateCurrent != null)
			cStateCurrent.Enter();
		else if (nNum == (int)E_CHAR_MOTION_STATE.E_CH_WALK || nNum == (int)E_CHAR_MOTION_STATE.E_CH_STAND)
			cSpriteCtrl.PlayAnimation(nNum == (int)E_CHAR_MOTION_STATE.E_CH_WALK ? "walk" : "stand");
	}

	/// <summary>
	/// Holds the aim (AimPause) for fTime seconds, while a special shot's cut-in plays, then
	/// releases the aim key, which fires the shot.
	/// </summary>
	public IEnumerator Wait(float fTime)
	{
		yield return new WaitForSeconds(fTime);
		AimPause = false;
		pnKeyStates[(int)E_CHAR_KEY_STATE.E_CH_KEY_AIM] = 0;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Character")
			UnitCollision = true;
	}

	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Character")
			UnitCollision = false;
	}
}
