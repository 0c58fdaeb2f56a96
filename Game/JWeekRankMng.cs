/*
 * Scene singleton holding the weekly ranking entries that JWeekRankPrefab reads; entry 0 is shown
 * as the player's own row.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeekRankInfo {
	public int		Ranking;
	public string 	Nick;
	public string	score;
	public short	charNum;
	public int		Rank;
}

public class JWeekRankMng : MonoBehaviour {
	
	private static JWeekRankMng	m_Instance = null;
	
	public static JWeekRankMng I
	{
		get {
			if(null == m_Instance){
				m_Instance = FindObjectOfType(typeof(JWeekRankMng)) as JWeekRankMng;
				if (null == m_Instance)
				{
				}
			}
			return m_Instance;
		}
	}
	
	public bool		WeekRank;
	
	public List<WeekRankInfo> _Info = new List<WeekRankInfo>();
}
