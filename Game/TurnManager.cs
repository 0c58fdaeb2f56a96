using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Turn order of the battle. InitTurn gathers the characters of both teams (blue first, the teams
/// taking turns), and each ChangeNextTurn hands the turn to the next live character; a round of
/// everyone is one phase. The master drops the dead from the order and, when only one team is left
/// alive, sends the winning team and the game over. GetUpdateTurn tells whether the turn owner may
/// act now.
/// </summary>
public class TurnManager : MonoBehaviour
{
	static TurnManager m_Instance;
	public static TurnManager I
	{
		get
		{
			if (null == m_Instance)
				m_Instance = FindObjectOfType(typeof(TurnManager)) as TurnManager;
			return m_Instance;
		}
	}

	public List<GameObject> AllTeamPlayer = new List<GameObject>();
	List<GameObject> RedTeamPlayer = new List<GameObject>();
	List<GameObject> BlueTeamPlayer = new List<GameObject>();

	public E_TEAMCOLOR WinTeam = E_TEAMCOLOR.E_MAX;
	public int PhaseCnt = 0;					// phases begun, 1 in the first
	public float PhaseTime = 0.0f;				// time the last turn ran
	public float DealyTime = 2.0f;				// wait of ChangeDealyNextTurn, seconds
	public int SuddenDeathPhase = 10;			// sudden death starts with this phase

	GameObject NowTurn = null;
	int nTurnIndex = 0;
	bool bUpdateTurn = false;
	bool bInitTurn = false;

	void Update()
	{
		if (!ServerFunction.I.GetMasterControl())
			return;
		// The master starts the turns once its own character is in the battle.
		if (!bInitTurn)
		{
			if (FindMyObject.I.MeObject != null)
			{
				bInitTurn = true;
				ServerFunction.I.InitTurn();
			}
			return;
		}
		if (NowTurn == null)
			return;
		if (WinTeam == E_TEAMCOLOR.E_BLUE || WinTeam == E_TEAMCOLOR.E_RED)
			return;

		// The dead leave the turn order; a team with nobody alive has lost.
		for (int i = AllTeamPlayer.Count - 1; i >= 0; i--)
		{
			if (!AllTeamPlayer[i].GetComponentInChildren<CMotionMng>().bLive)
				ServerFunction.I.DeleteTurn(AllTeamPlayer[i].name);
		}
		if (RedTeamPlayer.Count == 0 || BlueTeamPlayer.Count == 0)
		{
			bUpdateTurn = false;
			ServerFunction.I.WinTeam((int)((RedTeamPlayer.Count == 0) ? E_TEAMCOLOR.E_BLUE : E_TEAMCOLOR.E_RED));
			ServerFunction.I.GameOver();
		}
	}

	public void InitTurn()
	{
		RedTeamPlayer.Clear();
		BlueTeamPlayer.Clear();
		AllTeamPlayer.Clear();

		// Every client orders the characters alike: by name within a team, blue and red by turns.
		List<GameObject> Players = new List<GameObject>();
		foreach (CMotionMng cMng in FindObjectsOfType(typeof(CMotionMng)))
			Players.Add(cMng.transform.parent.gameObject);
		Players.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		foreach (GameObject Player in Players)
		{
			if (Player.GetComponent<UserInfo>().eTeamColor == E_TEAMCOLOR.E_BLUE)
				BlueTeamPlayer.Add(Player);
			else
				RedTeamPlayer.Add(Player);
		}
		for (int i = 0; i < BlueTeamPlayer.Count || i < RedTeamPlayer.Count; i++)
		{
			if (i < BlueTeamPlayer.Count)
				AllTeamPlayer.Add(BlueTeamPlayer[i]);
			if (i < RedTeamPlayer.Count)
				AllTeamPlayer.Add(RedTeamPlayer[i]);
		}

		WinTeam = E_TEAMCOLOR.E_MAX;
		PhaseCnt = 1;
		nTurnIndex = 0;
		NowTurn = AllTeamPlayer[0];

		if (ServerFunction.I.GetMasterControl())
			ServerFunction.I.GameStart();
		WaitChangeTurn();
	}

	/// <summary>
	/// The turn goes to the next live character in the order. Passing the end of the order begins
	/// a new phase; the master then starts sudden death at SuddenDeathPhase, and sets a new wind.
	/// </summary>
	public void ChangeNextTurn()
	{
		if (NowTurn == null || WinTeam == E_TEAMCOLOR.E_BLUE || WinTeam == E_TEAMCOLOR.E_RED)
			return;

		int nIndex = nTurnIndex;
		for (int i = 0; i < AllTeamPlayer.Count; i++)
		{
			nIndex++;
			if (nIndex >= AllTeamPlayer.Count)
			{
				nIndex = 0;
				PhaseCnt++;
				if (PhaseCnt == SuddenDeathPhase && ServerFunction.I.GetMasterControl())
					ServerFunction.I.GameSuddenDeath();
			}
			if (AllTeamPlayer[nIndex].GetComponentInChildren<CMotionMng>().bLive)
				break;
		}
		nTurnIndex = nIndex;
		NowTurn = AllTeamPlayer[nTurnIndex];

		if (ServerFunction.I.GetMasterControl())
			JWindMng.I.SetStepWind();
		WaitChangeTurn();
	}

	/// <summary>
	/// The turn owner stops acting at once, and the turn changes DealyTime seconds later (after
	/// the last missile, a skip, or the time running out).
	/// </summary>
	public void ChangeDealyNextTurn()
	{
		bUpdateTurn = false;
		StartCoroutine(DealyNextTurn());
	}

	IEnumerator DealyNextTurn()
	{
		yield return new WaitForSeconds(DealyTime);
		ChangeNextTurn();
	}

	/// <summary>
	/// Starts the turn of the current owner: the master restarts the turn time, the owner may aim
	/// and shoot again, and the camera goes back to following it (it was left where the last
	/// missile went, so a touch where the owner stood at its last turn missed it).
	/// </summary>
	public void WaitChangeTurn()
	{
		CMotionMng cMng = NowTurn.GetComponentInChildren<CMotionMng>();
		cMng.bShot = false;
		cMng.bCreateMissile = false;
		cMng.bAimAble = true;
		bUpdateTurn = true;
		CCameraTarget.TargetGame = NowTurn;
		CCameraManager.I.SetFree(false);
		if (ServerFunction.I.GetMasterControl())
			ServerFunction.I.TurnTime();
	}

	/// <summary>
	/// Takes a character out of the turn order (a player who left, or one who died). If it held the
	/// turn, the turn moves on, unless its team is left empty: the game is over, and nobody's turn begins.
	/// </summary>
	public void DeleteTurnID(GameObject DeleteGame)
	{
		int nIndex = AllTeamPlayer.IndexOf(DeleteGame);
		if (nIndex < 0)
			return;

		RedTeamPlayer.Remove(DeleteGame);
		BlueTeamPlayer.Remove(DeleteGame);
		AllTeamPlayer.RemoveAt(nIndex);
		if (AllTeamPlayer.Count == 0)
		{
			NowTurn = null;
			return;
		}
		if (RedTeamPlayer.Count == 0 || BlueTeamPlayer.Count == 0)
			return;
		if (nIndex < nTurnIndex)
			nTurnIndex--;
		else if (nIndex == nTurnIndex)
		{
			// The one before the gap, so that ChangeNextTurn lands on the one after it.
			nTurnIndex = (nIndex + AllTeamPlayer.Count - 1) % AllTeamPlayer.Count;
			NowTurn = AllTeamPlayer[nTurnIndex];
			if (bUpdateTurn)
				ChangeNextTurn();
		}
	}

	public GameObject GetNowTurn()
	{
		return NowTurn;
	}

	public bool GetUpdateTurn()
	{
		return bUpdateTurn;
	}

	public void SetUpdateTurn(bool bUpdate)
	{
		bUpdateTurn = bUpdate;
	}

	public List<GameObject> GetAllTeamPlayer()
	{
		return AllTeamPlayer;
	}

	public List<GameObject> GetRedTeamPlayer()
	{
		return RedTeamPlayer;
	}

	public List<GameObject> GetBlueTeamPlayer()
	{
		return BlueTeamPlayer;
	}
}
