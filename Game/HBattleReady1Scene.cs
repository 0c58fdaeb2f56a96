/*
 * Builds the battle-ready lobby view on Enter. It asks the server to refresh the user's info and
 * fills an equipment panel from the user's accessory and skill slots. It then fills a ranking
 * scroll view with one row for each ranking entry other than the user's own. BattleRankingList
 * holds those rows by key, so on Exit DestroyBattleRankingList removes them before the panel
 * prefabs are destroyed by name. The 4:3 layout change and the one-time weekly rank popup run
 * last.
 */
using UnityEngine;
using GameCommon;
using System.Collections.Generic;

public class HBattleReady1Scene : State
{
	//MyRoom UI
	private GameObject MyRoomEquipSceneGam;
	private HME_MyRoomEquipScene MyRoomEquipSceneSc;

	//BattleRankingPanelScrollViewPrefab
	private GameObject BattleRankingPanelScrollViewPrefabGam;
	private HB_BattleRankingPanelScrollViewPrefab BattleRankingPanelScrollViewPrefabSc;
	/// <summary>
	/// Maps each ranking row's key, built by GetOverLapCheckKey, to the row object; Enter recreates
	/// the map when it is null, as it is after OnDestroy.
	/// </summary>
	public Dictionary<string, GameObject> BattleRankingList;
	
	private float   fScrollCalcPos;
	
	private Transform MeTm;	
	
	bool			bCreateListStateCheck;
	
	float fDestPos;
	/// <summary>
	/// Appended to each row's object name and raised after each row, so the names stay distinct;
	/// Enter does not reset it, so it keeps counting across visits.
	/// </summary>
	private int nOverLapCnt;
	
	public HBattleReady1Scene()
	{
	}
	
	void Start()
	{
		fScrollCalcPos = 0f;
        BattleRankingList = new Dictionary<string, GameObject>(); 
	}

    void OnDestroy()
    {
        if (BattleRankingList != null)
            BattleRankingList.Clear();
        BattleRankingList = null;
    }
	/// <summary>
	/// Destroys each row through HPrefabMng by the row's transform name, then empties the map so
	/// the next Enter starts with no keys.
	/// </summary>
	private void DestroyBattleRankingList()
	{
		if( BattleRankingList != null  )
        {
			foreach( GameObject prefab in BattleRankingList.Values )
				HPrefabMng.I.DestroyPrefab( prefab.transform.name);
		}
        BattleRankingList.Clear();
	}
	
	public override void Enter()
	{			
        if (BattleRankingList == null)
            BattleRankingList = new Dictionary<string, GameObject>();

		HEtcMng.I.AuthenticationRequest.SendInfoRefresh( Mng.I.MeUserInfo.UserTable.user.ToString() );
		fScrollCalcPos = 0f;
		bCreateListStateCheck = false;

        #region MyRoom UI
		MyRoomEquipSceneGam	= HPrefabMng.I.CreatePrefab( "PopupOffset_I", E_H_RESOURCELOAD.E_CURRENTSCENE, "HME_MyRoomEquipScene", -5.0f);
		MyRoomEquipSceneSc	= MyRoomEquipSceneGam.GetComponent<HME_MyRoomEquipScene>();
		
		//Slot Acc Info                                              
		if( Mng.I.MeUserInfo.UserTable.SlotAcc.num == -1 )
		{
			// An accessory number of -1 hides the slot sprite; any other number picks a sprite by
			// name, e.g. 4 gives "Acc4".
			MyRoomEquipSceneSc.SlotEquipSpriteList[0].enabled = false;
		}
		else
		{
			MyRoomEquipSceneSc.SlotEquipSpriteList[0].enabled = true;
			
			MyRoomEquipSceneSc.SlotEquipSpriteList[0].spriteName = "Acc" + Mng.I.MeUserInfo.UserTable.SlotAcc.num;
		}
				
		//Slot Item Info
		int n=0;		
		// n walks SlotItemSpriteList and SlotItemCntLabelList in the order the skill dictionary
		// yields its values, so the panel needs at least as many slot entries as there are skills;
		// a count of 0 leaves the label blank instead of showing "0".
		foreach( GameCommon.PItem_Data data in Mng.I.MeUserInfo.UserTable.SlotSkillDic.Values )
		{			
			MyRoomEquipSceneSc.SlotItemSpriteList[n].spriteName = "Skill" + data.num;
			
			if( data.count == 0 )
				MyRoomEquipSceneSc.SlotItemCntLabelList[n].text = string.Empty;
			else
				MyRoomEquipSceneSc.SlotItemCntLabelList[n].text = data.count.ToString();
			
			n++;
		}
		#endregion

        #region Battle Ranking List
		BattleRankingPanelScrollViewPrefabGam = HPrefabMng.I.CreatePrefab( "PopupScrollViewOffset_I", E_H_RESOURCELOAD.E_CURRENTSCENE, "HB_BattleRankingPanelScrollViewPrefab" ,-3.0f);
		BattleRankingPanelScrollViewPrefabSc = BattleRankingPanelScrollViewPrefabGam.GetComponent<HB_BattleRankingPanelScrollViewPrefab>();
		CreateBattleRankingPrefab();
		#endregion
		
        #region 4:3
        AspectRatio aRatio = AspectRatios.GetAspectRatio();
        // Only 4:3 screens override the panel's x position and its clip-range x; every other ratio
        // keeps the prefab's values.
        switch (aRatio)
        {
            case AspectRatio.Aspect4by3:
                Vector3 pos = BattleRankingPanelScrollViewPrefabSc.Panel.transform.localPosition;

                pos.x = -20.40008f;
                BattleRankingPanelScrollViewPrefabSc.Panel.transform.localPosition = pos;

                Vector4 cr = BattleRankingPanelScrollViewPrefabSc.Panel.clipRange;

                cr.x = 6.400076f;
                BattleRankingPanelScrollViewPrefabSc.Panel.clipRange = cr;
                break;
            default:
                break;
        }
        #endregion	         

		//WeekRank popup winodw
        if (JWeekRankMng.I.WeekRank)
        {
            // The weekly rank result popup is shown once per raised flag, because the flag is
            // cleared right after it is created.
            HPrefabMng.I.CreatePrefab( "PopupOffset_III", E_H_RESOURCELOAD.E_LOBBYSCENE, "JWeekRankResultPrefab", -60f );
            JWeekRankMng.I.WeekRank = false;
        }
	}
	
	public override void Execute(float fDt)
	{
	}
	
	public override void Exit()
	{
		// Removes the equipment panel, then the rows, then the scroll view whose grid offset the
		// rows were created under, each found by prefab name plus "(Clone)".
		HPrefabMng.I.DestroyPrefab( "HME_MyRoomEquipScene(Clone)" );	
		
		DestroyBattleRankingList();
      
		HPrefabMng.I.DestroyPrefab( "HB_BattleRankingPanelScrollViewPrefab(Clone)" );		
	}
	
	public override string GetClassName()
	{
		return "HBattleReady1Scene";
	}
	
    private void CreateBattleRankingPrefab()
    {
        GameObject RankListGam = null;		
		int nCnt	= Mng.I.MeUserInfo.UserTable.BattleRanking.Count;     

		if( nCnt != 0 ) 
		{
			foreach( GameCommon.PRanking_Data data in Mng.I.MeUserInfo.UserTable.BattleRanking.Values )
			{
				// The user's own entry, found by comparing data.index with UserTable.user, gets no
				// row.
				if( data.index == Mng.I.MeUserInfo.UserTable.user )
					continue;
				
				string sChkOverLabelKey	= GetOverLapCheckKey( data );			
				
				// Each row is parented under the grid offset and named from its key plus the
				// running count, e.g. key "3_1207" with count 2 gives
				// "HB_BattleRankListPrefab3_12072".
				RankListGam = HPrefabMng.I.CreatePrefab( BattleRankingPanelScrollViewPrefabSc.GridOffsetGam, E_H_RESOURCELOAD.E_CURRENTSCENE, "HB_BattleRankListPrefab",-3.0f, 
													    "HB_BattleRankListPrefab" + sChkOverLabelKey + nOverLapCnt, string.Empty );               
				
				if( RankListGam != null )
				{
					HB_BattleRankListPrefab HB_BattleRankListSc = RankListGam.GetComponent<HB_BattleRankListPrefab>();
					
										
					// Level, character name and fbid come from the entry stored under data.index;
					// they stay at the prefab's defaults when no entry has that key.
					if( Mng.I.MeUserInfo.UserTable.BattleRanking.ContainsKey( data.index ) )
					{
						GameCommon.PRanking_Data rData	= Mng.I.MeUserInfo.UserTable.BattleRanking[data.index];
                        HB_BattleRankListSc.sFbid = rData.fbid;
						HB_BattleRankListSc.CHLvLabel.text	= rData.level.ToString();
						HB_BattleRankListSc.CHNameLabel.text	= rData.charactername;
					}
					
					HB_BattleRankListSc.CharSprite.spriteName = HEtcMng.I.CalcCharSpriteName( data.character.ToString() );
					HB_BattleRankListSc.NickNameLabel.text = data.nick;
					// The "#,###" format prints nothing for 0, so zero is written out explicitly;
					// 12345 becomes "12,345".
					if( data.score == 0 )
						HB_BattleRankListSc.PointLabel.text = "0";
					else
						HB_BattleRankListSc.PointLabel.text = string.Format("{0:#,###}", data.score );
						
					HB_BattleRankListSc.HB_RankIconNumSprite.spriteName = "RankNo" + HEtcMng.I.CalcRankNumImg( data.rank );
					HB_BattleRankListSc.HB_RankIconSprite.spriteName = "RankIcon" + HEtcMng.I.CalcRankImg( data.rank );
					HB_BattleRankListSc.HB_RankSphereSprite.spriteName = "RankSphere" + HEtcMng.I.CalcRankImg( data.rank );
					HB_BattleRankListSc.nIndex = data.index;
					++nOverLapCnt;
					BattleRankingList.Add( sChkOverLabelKey, RankListGam );					
				}
			}
			
			// The user collider is turned off only when the ranking had at least one entry.
			BattleRankingPanelScrollViewPrefabSc.UserCollider.enabled = false;	
		}     
    }

    /// <summary>
    /// When the map does not yet hold the plain rank string, the key is the rank, "_" and the
    /// index, e.g. rank 3 and index 1207 give "3_1207".
    /// </summary>
    private string GetOverLapCheckKey(GameCommon.PRanking_Data data)
    {
        if (BattleRankingList.ContainsKey(data.ranking.ToString()))
            return data.ranking.ToString();

        return  data.ranking + "_" + data.index;
    }
}
