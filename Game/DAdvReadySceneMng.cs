/*
 * Runs the screen shown before an adventure run. Awake builds the bottom item-select panel and the
 * weekly ranking scroll view through HPrefabMng, and Start and Update recreate either one while it
 * is still missing. Start plays the lobby music and asks for the current user's friend info. When
 * that succeeds, the adventure ranking is requested; when the ranking succeeds, the top info panel
 * is built and then one list item per ranking entry. Fail and error handlers show popups, and the
 * fail handlers also log the failure. OnDestroy releases everything created through HPrefabMng.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DAdvReadySceneMng : MonoBehaviour
{
	public List<GameObject> ResourceList;

	private GameObject						AdventureRankingPanelScrollViewPrefabGam;
	private DAR_AdvRankingPanleScrollViewPrefab		AdventureRankingPanelScrollViewPrefabSc;

	/// <summary>
	/// List items keyed by the strings from GetOverLapCheckKey; it is emptied at the start of every
	/// CreateAdventureRankingPrefab pass.
	/// </summary>
	public Dictionary<string, GameObject>	AdventureRankingList;

	/// <summary>
	/// Transform of the list item for the player's own entry, set while the ranking list is built.
	/// </summary>
	private Transform						MeTm;
	public long								myRankNum;



	///////////////////////////////////////
	// 싱글톤
	static DAdvReadySceneMng m_Instance = null;
	/// <summary>
	/// Looks up the scene object with FindObjectOfType on first use, or again once the cached one
	/// is destroyed, since Unity's bool test is false for destroyed objects. If none exists it logs
	/// and returns null, so callers get null.
	/// </summary>
	public static DAdvReadySceneMng I { 
		get { 
			if( !m_Instance ) { 
				m_Instance = FindObjectOfType(typeof(DAdvReadySceneMng)) as DAdvReadySceneMng; 
				
				if( m_Instance == null ) 
				{
					Debug.Log("Fail to get Manager Instance [DAdvReadySceneMng.cs]");
					return null;
				}
			} 
			return m_Instance; 
		} 
	} 


	private void Awake ()
	{
		// Must exist before any ranking pass, because GetOverLapCheckKey and
		// CreateAdventureRankingPrefab read it without a null check.
		AdventureRankingList = new Dictionary<string, GameObject>();
				
		Screen.orientation = ScreenOrientation.Portrait;


		ItemSelectOffset = null;
		ItemSelectOffset = HPrefabMng.I.CreatePrefab("BottomItemSelectPanel",E_H_RESOURCELOAD.E_ADVENTUREREADYSCENE,
													 "DItemSelectOffset",-1.0f,string.Empty,string.Empty);

		AdventureRankingPanelScrollViewPrefabGam = HPrefabMng.I.CreatePrefab("CenterWeekRankingPanel",E_H_RESOURCELOAD.E_ADVENTUREREADYSCENE,
																			 "DAR_AdvRankingPanleScrollViewPrefab",0.0f,string.Empty,string.Empty);

		
		// CreatePrefab can return null here; Start and Update then retry the creation and fetch
		// the script afterwards.
		if (AdventureRankingPanelScrollViewPrefabGam != null)
		{
			AdventureRankingPanelScrollViewPrefabSc = AdventureRankingPanelScrollViewPrefabGam.GetComponent<DAR_AdvRankingPanleScrollViewPrefab>();
		}
	}


	public GameObject ItemSelectOffset;
	private void Start ()
	{
		DGameSoundManager.PlayBgm(E_D_BGM_GAME.E_D_LOBBY);

		if (ItemSelectOffset == null)
		{
			ItemSelectOffset = HPrefabMng.I.CreatePrefab("BottomItemSelectPanel",E_H_RESOURCELOAD.E_ADVENTUREREADYSCENE,
														 "DItemSelectOffset",-1.0f,string.Empty,string.Empty);
		}

		if (AdventureRankingPanelScrollViewPrefabGam == null)
		{
			AdventureRankingPanelScrollViewPrefabGam = HPrefabMng.I.CreatePrefab("CenterWeekRankingPanel",E_H_RESOURCELOAD.E_ADVENTUREREADYSCENE,
																				 "DAR_AdvRankingPanleScrollViewPrefab",0.0f,string.Empty,string.Empty);
		}

		if (AdventureRankingPanelScrollViewPrefabGam != null &&
			AdventureRankingPanelScrollViewPrefabSc == null)
		{
			AdventureRankingPanelScrollViewPrefabSc = AdventureRankingPanelScrollViewPrefabGam.GetComponent<DAR_AdvRankingPanleScrollViewPrefab>();
		}
		
		// Starts the request chain: friend info first, then the ranking from its success handler,
		// so the list is only built after both replies succeed.
		HEtcMng.I.FriendRequest.SendFriendInfo(Mng.I.MeUserInfo.UserTable.user.ToString());
	}


	private void Update()
	{
		// Retried every frame until creation succeeds; after that each check is only a null test.
		if (ItemSelectOffset == null)
		{
			ItemSelectOffset = HPrefabMng.I.CreatePrefab("BottomItemSelectPanel",E_H_RESOURCELOAD.E_ADVENTUREREADYSCENE,
														 "DItemSelectOffset",-1.0f,string.Empty,string.Empty);
		}

		if (AdventureRankingPanelScrollViewPrefabGam == null)
		{
			AdventureRankingPanelScrollViewPrefabGam = HPrefabMng.I.CreatePrefab("CenterWeekRankingPanel",E_H_RESOURCELOAD.E_ADVENTUREREADYSCENE,
																				 "DAR_AdvRankingPanleScrollViewPrefab",0.0f,string.Empty,string.Empty);
		}
		
		if (AdventureRankingPanelScrollViewPrefabGam != null &&
			AdventureRankingPanelScrollViewPrefabSc == null)
		{
			AdventureRankingPanelScrollViewPrefabSc = AdventureRankingPanelScrollViewPrefabGam.GetComponent<DAR_AdvRankingPanleScrollViewPrefab>();
		}
	}


	void OnDestroy()
	{
		// Unity's bool test guards against a manager that was already destroyed during scene
		// teardown.
		if (HPrefabMng.I)
		{
			HPrefabMng.I.DestroyPrefabs();
		}
	}	


	private void CreateAdventureRankingPrefab()
	{
		GameObject  Obj = null;
		
		// Only used to stop early when the ranking is empty, before the old keys are cleared.
		int nCnt = Mng.I.MeUserInfo.UserTable.AdventureRanking.Count;
		int KeyIndex = 0;
		
		//자신에 어드벤쳐 정보가없다.. [에러]
		if (nCnt == 0)
			return;
		
		AdventureRankingList.Clear();
		foreach(GameCommon.PTypes_Friend data in Mng.I.MeUserInfo.UserTable.AdventureRanking.Values)
		{

			// KeyIndex counts every entry, including ones whose prefab failed to load, and the
			// loop breaks once it passes 100, so entries 0 through 100 (at most 101) are handled.
			if (KeyIndex > 100)
			{
				break;
			}

			//Dictionary에 넣어주면서 중복된 Key 인지 체크한다.
			string KeyString = GetOverLapCheckKey(data);
			
			// Parents each item under the scroll view's grid, so the scroll view script must
			// already be found; the object name is the prefab name plus the key.
			Obj = HPrefabMng.I.CreatePrefab(AdventureRankingPanelScrollViewPrefabSc.GridOffsetGam,E_H_RESOURCELOAD.E_ADVENTUREREADYSCENE,
											"DAR_AdvRankingScrollViewListItem",-50.0f, "DAR_AdvRankingScrollViewListItem" + KeyString,string.Empty );


			//나일경우..
			if (data.index == Mng.I.MeUserInfo.UserTable.user)
			{
				// A failed CreatePrefab for the player's own entry leaves MeTm null.
				MeTm        = Obj != null ? Obj.transform : null;
				// Recorded even when the item prefab failed to load.
				myRankNum   = data.adventureRanking;
			}

			
			if (Obj != null)
			{
				DAR_AdventureScrollViewListItem gg = Obj.GetComponent<DAR_AdventureScrollViewListItem>();
				if (gg != null)
				{

					gg.fbId = data.fbid;

					gg.SetRank((int)data.adventureRanking);
					
					//캐릭터 값.
					gg.CharSprite.spriteName = HEtcMng.I.CalcCharSpriteName(data.character.ToString());

					//닉네임 값.
					gg.NickName.text   = data.nick;

					// A zero score shows "No Score", hides the top-rank sprite and shows "X" as
					// the rank text.
					if (data.adventureScore == 0)
					{
						gg.Score.text = "No Score";
						
						gg.TopRankNumSprite.enabled = false;
						gg.RankNumLabel.enabled = true;
						gg.RankNumLabel.text = "X";
						
					}
					else
					{
						// Adds group separators, for example 1234567 becomes "1,234,567".
						gg.Score.text	= string.Format("{0:#,###}" , data.adventureScore);
					}

					//인덱스 값.
					gg.Index = data.index;
					
				}

				// Dictionary.Add throws if the key is already present.
				AdventureRankingList.Add(KeyString , Obj);
			}


			KeyIndex++;
			
		}
		
		// Lays out the grid once after all items are added.
		AdventureRankingPanelScrollViewPrefabSc.Grid.Reposition();
	}


	private void OnAdventureRankingSuccess()
	{
		// The top info panel is built before the ranking list is filled.
		HPrefabMng.I.CreatePrefab("TopInfoPanel",E_H_RESOURCELOAD.E_ADVENTUREREADYSCENE,
								  "DTopInfoOffset",-1.0f,string.Empty, string.Empty);

		CreateAdventureRankingPrefab();
	}
	
	
	private void OnAdventureRankingFail()
	{
		// Shows a one-button popup, then logs the failure with the user id and the handler's name.
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-5), 26, 27, false,E_H_POPUPWINDOWTYPE.E_OK);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(),"OnAdventureRankingFail() [DAdvReadySceneMng.cs]");
	}
	
	
	private void OnAdventureRankingError()
	{
		// Unlike the fail handler, the error case only shows a popup and logs nothing.
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0,0,-5),1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}


	private void OnFriendInfoSuccess()
	{
		HEtcMng.I.AdventureRequest.SendAdventureRanking(Mng.I.MeUserInfo.UserTable.user.ToString());
	}


	private void OnFriendInfoFail()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-5), 26, 27, false,E_H_POPUPWINDOWTYPE.E_OK);
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(),"OnFriendInfoFail() [DAdvReadySceneMng.cs]");
	}
	
	
	private void OnFriendInfoError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0,0,-5),1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
	}
	
	 

	private IEnumerator Delay (float fWaitTime)
	{
		yield return new WaitForSeconds(fWaitTime);
		StopCoroutine("Delay");
	}


	/// <summary>
	/// Builds the key for a ranking entry. In the usual path it is the rank, zero-padded below 10,
	/// then "_" and the entry's index, with 0 in place of the player's own index. For example, rank
	/// 3 with index 4512 gives "03_4512", and the player at rank 12 gives "12_0". If a key equal to
	/// the bare rank text is already stored, the key is just the padded rank.
	/// </summary>
	private string GetOverLapCheckKey(GameCommon.PTypes_Friend data)
	{
		if (AdventureRankingList.ContainsKey(data.adventureRanking.ToString()))
		{
			if (data.adventureRanking < 10)
			{
				return "0" + data.adventureRanking.ToString();
			}
			else
			{
				return data.adventureRanking.ToString();
			}
		}
		else
		{
			long temp;

			if (data.index == Mng.I.MeUserInfo.UserTable.user)
			{
				temp = 0;
			}
			else
			{
				temp = data.index;
			}

			if (data.adventureRanking < 10)
			{
				return "0" + data.adventureRanking + "_" +  temp;
			}
			else
			{
				return data.adventureRanking + "_" + temp;
			}
		}
	}
}
