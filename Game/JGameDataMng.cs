using UnityEngine;
using System.Collections.Generic;
using GameCommon;

/// <summary>
/// The data of the last battle that the result scene shows. SetGameData keeps, at game over, what
/// the battle's result reply will change (the character's level, exp and stats, the rank points,
/// the ranking rows) and the match's own figures; the reply then fills the gains (GetExp, GetCoin,
/// GetRankPoint, LevelUp, RankUp, CompleteMission) and SetMvpPlayer the MVP. It lives across the
/// scene change to 6_Result.
/// </summary>
public class JGameDataMng : MonoBehaviour
{
	static JGameDataMng m_Instance;
	public static JGameDataMng I
	{
		get
		{
			if (null == m_Instance)
				m_Instance = FindObjectOfType(typeof(JGameDataMng)) as JGameDataMng;
			return m_Instance;
		}
	}

	// The character before the reply.
	public int level;
	public int CurLevelExp;
	public int CurLevelNextExp;
	public short AttPoint;
	public short DefPoint;
	public short RangePoint;
	public short StaminaPoint;
	public bool ExpPotion;

	// The ranking before the reply: three rows of the battle ranking, RankDataPos being mine.
	public int GetCurTotalRankPoint;
	public long CurRanking;
	public List<PRanking_Data> RankData = new List<PRanking_Data>();
	public int RankDataPos;

	// The match.
	public int KillCount;
	public int TotalDamage;
	public int MyGrade;

	// From the result reply.
	public int GetExp;
	public int GetCoin;
	public int GetRankPoint;
	public bool LevelUp;
	public bool RankUp;
	public List<PMission_Data> CompleteMission = new List<PMission_Data>();
	public int CompleteMissionCnt;

	// From SetMvpPlayer (user battle).
	public int MvpChar;
	public int MvpLevel;
	public string MvpNick;
	public int MvpRank;

	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	public void SetGameData()
	{
		PTypes_User User = Mng.I.MeUserInfo.UserTable;
		PTypes_Character Character = User.CharacterDic[(short)(User.character / 100 * 100)];

		level = Character.level;
		CurLevelExp = Character.exp;
		CurLevelNextExp = Character.nextexp;
		AttPoint = Character.attributes.attack;
		DefPoint = Character.attributes.defence;
		RangePoint = Character.attributes.range;
		StaminaPoint = Character.attributes.stamina;
		ExpPotion = User.buffcount > 0;

		GetCurTotalRankPoint = User.score;
		CurRanking = User.ranking;
		SetRankData(User);

		// My place among the characters of the match by damage dealt, 1 being the most.
		CMotionMng Me = FindMyObject.I.MotionMng;
		KillCount = Me.KillCount;
		TotalDamage = Me.TotalDamage;
		MyGrade = 1;
		foreach (CMotionMng Other in FindObjectsOfType(typeof(CMotionMng)))
		{
			if (Other.TotalDamage > TotalDamage)
				MyGrade++;
		}

		GetExp = 0;
		GetCoin = 0;
		GetRankPoint = 0;
		LevelUp = false;
		RankUp = false;
		CompleteMission.Clear();
		CompleteMissionCnt = 0;
	}

	// My row of the battle ranking with its neighbours: the two below when I am first, the two
	// above when I am last, else one on each side.
	void SetRankData(PTypes_User User)
	{
		List<PRanking_Data> Ranking = new List<PRanking_Data>(User.BattleRanking.Values);
		Ranking.Sort((a, b) => a.ranking.CompareTo(b.ranking));
		RankData.Clear();
		RankDataPos = 0;

		int nMe = Ranking.FindIndex(r => r.index == User.user);
		if (nMe < 0 || Ranking.Count < 3)
			return;

		int nFirst = System.Math.Max(0, System.Math.Min(nMe - 1, Ranking.Count - 3));
		RankData.AddRange(Ranking.GetRange(nFirst, 3));
		RankDataPos = nMe - nFirst;
	}
}
