using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene-wide list of bot player objects, reached through I.
/// </summary>
public class CAIPlayerManager : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
	}
	
	private static CAIPlayerManager m_Instance = null;

	public static CAIPlayerManager I
	{
		get
		{
			if (null == m_Instance)
			{	
				// Looked up once and cached; stays null if no instance exists in the scene.
				m_Instance = FindObjectOfType(typeof(CAIPlayerManager)) as CAIPlayerManager;
				
				if(null == m_Instance)
				{
				}
			}
		
			return m_Instance;
		}
	}
	
	private List<GameObject> AIPlayer = new List<GameObject>();
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	
	//////////////////////////////////////
	////
	//// 명  칭 : AddAIPlayer
	//// 기  능 : AIPlayer 리스트에 추가한다.
	////
	//// 기  타 :
	//////////////////////////////////////
	public void AddAIPlayer(GameObject game)
	{
		AIPlayer.Add(game);
	}
	
	//////////////////////////////////////
	////
	//// 명  칭 : GetAIPlayer
	//// 기  능 : 리스트에 있는 AIPlayer를 얻는다.
	////
	//// 기  타 : 리스트를 순회하며 얻는다.
	//////////////////////////////////////
	public GameObject GetAIPlayer(int cnt)
	{
		return AIPlayer[cnt];
	}
	
	//////////////////////////////////////
	////
	//// 명  칭 : GetAIPlayerCount
	//// 기  능 : AIPlayer의 수를 알아낸다
	////
	//// 기  타 :
	//////////////////////////////////////
	public int GetAIPlayerCount()
	{
		return AIPlayer.Count;
	}
	
	//////////////////////////////////////
	////
	//// 명  칭 : ClearAIPlayer
	//// 기  능 : AIPlayer 리스트 초기화
	////
	//// 기  타 :
	//////////////////////////////////////
	public void ClearAIPlayer()
	{
		AIPlayer.Clear();
	}
	
	//////////////////////////////////////
	////
	//// 명  칭 : AllDeleteAIPlayer
	//// 기  능 : AIPlayer 리스트에 있는 AIPlayer들을 모두 지운다.
	////
	//// 기  타 :
	//////////////////////////////////////
	public void AllDeleteAIPlayer()
	{
		// Destroys every listed object, then empties the list so no destroyed references remain.
		for(int i=0; i<AIPlayer.Count; i++)
		{
			DestroyObject(AIPlayer[i]);
		}
		AIPlayer.Clear();
	}
	
	//////////////////////////////////////
	////
	//// 명  칭 : GetExistAIPlayer
	//// 기  능 : Player List안에 AIPlayer가 있는지 확인.
	////
	//// 기  타 :
	//////////////////////////////////////
	public bool GetExistAIPlayer()
	{
		if(AIPlayer.Count > 0)
		{
			return true;
		}
		return false;
	}
	
	//////////////////////////////////////
	////
	//// 명  칭 : GetExistAIPlayer
	//// 기  능 : Player List안에 해당 AIPlayer가 있는지 확인.
	////
	//// 기  타 :
	//////////////////////////////////////
	public bool GetExistAIPlayer(string AIname)
	{
		for(int i=0; i<AIPlayer.Count; i++)
		{
			if(AIPlayer[i].name == AIname)
			{
				return true;
			}
		}
		return false;
	}
	
	//////////////////////////////////////
	////
	//// 명  칭 : GetAIPlayerList
	//// 기  능 : 리스트에 있는 AIPlayer를 얻는다.
	////
	//// 기  타 : 리스트를 리턴.
	//////////////////////////////////////
	public List<GameObject> GetAIPlayerList()
	{
		return AIPlayer;
	}
}
