/*
 * Drives the main menu state of the lobby. Entering it spawns the main menu prefab, requests a
 * user info refresh and shop data, and adds an online banner. Leaving it destroys those prefabs
 * and any attendance reward icons. CreateAttendsnceList builds a seven-day attendance popup from
 * the store's compensation data and fills AttendanceList with the icons so that Exit can destroy
 * them; it then stamps past days and, after a delay, animates the current day's stamp.
 * AttendanceList exists only between Enter and Exit, so DestroyList and CreateAttendsnceList need
 * Enter to have run first.
 */
using GameCommon;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HMainMenuScene : State
{
	GameObject			HMM_MainMenuSceneGam;
	HMM_MainMenuScene	MainMenuSceneScript;

	GameObject			HA_AttendancePopupGam;
	HA_AttendancePopup	AttendancePopupSc;

	/// <summary>
	/// The stamp popup uses the same HA_AttendancePopup script as the main popup, so its OffsetList
	/// supplies the per-day stamp sprites and animations.
	/// </summary>
	GameObject			HA_AttendanceStampPopup;
	HA_AttendancePopup	AttendanceStampPopupSc;

	short				nCurCharNum;
	/// <summary>
	/// Reward icons created for the attendance days; CreateAttendsnceList adds to it and
	/// DestroyList removes them.
	/// </summary>
	List<GameObject>	AttendanceList;
	
	// Use this for initialization
	void	Start()
	{
	
	}
	
	/// <summary>
	/// Only empties the list. The icon objects themselves are not destroyed here, unlike in
	/// DestroyList.
	/// </summary>
	void	OnDestroy()
	{
		if(AttendanceList != null)
		{
			AttendanceList.Clear();
		}
		
		AttendanceList	= null;
	}
	
	/// <summary>
	/// Destroys each tracked icon through the prefab manager by its transform name, then empties
	/// the list. AttendanceList must be non-null, so this only works after Enter and before Exit
	/// nulls it.
	/// </summary>
	public	void	DestroyList()
	{
		foreach(GameObject Temp in AttendanceList)
		{
			HPrefabMng.I.DestroyPrefab(Temp.transform.name);
		}
		
		AttendanceList.Clear();
	}
	
	public override void	Enter()
	{
		// A fresh list is made on each entry because Exit sets it to null.
		AttendanceList			= new List<GameObject>();
		
		HMM_MainMenuSceneGam	= HPrefabMng.I.CreatePrefab("3_CenterAnchor", 
															E_H_RESOURCELOAD.E_CURRENTSCENE, 
															"HMM_MainMenuScene", 
															-1.0f, 
															string.Empty, 
															string.Empty);
		MainMenuSceneScript		= HMM_MainMenuSceneGam.GetComponent<HMM_MainMenuScene>();
		
		HEtcMng.I.AuthenticationRequest.SendInfoRefresh(Mng.I.MeUserInfo.UserTable.user.ToString());
		
		HEtcMng.I.SendResponseMessage("OnUpdateExpMessage");
		
		HEtcMng.I.SendResponseMessage("OnUpdateUserInfoMessage");
		
		HEtcMng.I.InfoRequest.SendShopAcc();
		
		HEtcMng.I.InfoRequest.SendShopItemEnchant();

		// 온라인 배너 생성
		HPrefabMng.I.CreatePrefab("PopupOffset_I", E_H_RESOURCELOAD.E_COMMON, "UrlView/JUrlViewBannerPrefab", 0f, string.Empty, string.Empty);
	}
	
	public override void	Execute(float fDt)
	{
		
	}
	public override void	Exit()
	{
		// DestroyList must run before the list is nulled, or the reward icons would stay in the
		// scene.
		DestroyList();
		
		AttendanceList = null;
		
		// The popups and the scene prefab are destroyed by their "(Clone)" names.
		HPrefabMng.I.DestroyPrefab("HA_AttendancePopup(Clone)");
		HPrefabMng.I.DestroyPrefab("HA_AttendanceStampPopup(Clone)");
		HPrefabMng.I.DestroyPrefab("HMM_MainMenuScene(Clone)");

		HPrefabMng.I.DestroyPrefab("UrlView/JUrlViewBannerPrefab(Clone)");
	}
	
	public override string  GetClassName()
	{
		// HMainMenuSceneMng's GetSceneEnum and UpdateBtnActive match on this exact string.
		return "HMainMenuScene";
	}
	
	public	void	CreateAttendsnceList()
	{
		// Only an empty list stops here. The loop below reads entries 0 to 6, so non-empty data
		// needs at least seven entries.
		if(Mng.I.StoreData.AttendanceCompensationData.Count == 0)
		{
			return;
		}
		
		// 출석부 메인 팝업
		HA_AttendancePopupGam	= HPrefabMng.I.CreatePrefab("PopupOffset_II",
															E_H_RESOURCELOAD.E_CURRENTSCENE,
															"HA_AttendancePopup",
															-1.0f,
															string.Empty,
															string.Empty);
		AttendancePopupSc		= HA_AttendancePopupGam.GetComponent<HA_AttendancePopup>();

		// 도장찍기 팝업
		HA_AttendanceStampPopup	= HPrefabMng.I.CreatePrefab("PopupOffset_III",
															E_H_RESOURCELOAD.E_CURRENTSCENE,
															"HA_AttendanceStampPopup",
															-1.0f,
															string.Empty,
															string.Empty);
		// The stamp popup is read through the same script type as the main popup.
		AttendanceStampPopupSc	= HA_AttendanceStampPopup.GetComponent<HA_AttendancePopup>();
		
		//출석부기본토대
		int		nDayCount		= Mng.I.MeUserInfo.UserTable.attendancecount;

		for(int i = 0; i < 7; ++i)
		{
			// DAY 라벨 생성
			AttendancePopupSc.OffsetList[i].DayLabel.text	= (i + 1).ToString() + HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 51);

			GameObject			PopupObject					= null;
			POP_GroupPreafb		PopupPreafb					= null;

			// e_num picks the reward kind. 0 is an item resolved by itemnum range, while 1, 2 and
			// 3 use fixed coin, gem and ticket prefabs. Any other value creates no icon for that
			// day.
			switch(Mng.I.StoreData.AttendanceCompensationData[i].e_num)
			{
				case 0 :
					{
						// Ranges are tested in order: 9000 and up is a skill, and 1000 to 4999 is
						// an item. Because 9000 and up is already taken, the accessory branch
						// covers 5000 to 8999. An itemnum below 1000 gets no icon.
						if(Mng.I.StoreData.AttendanceCompensationData[i].itemnum >= 9000)
						{
							PopupObject														= HPrefabMng.I.CreatePrefab(AttendancePopupSc.OffsetList[i].Offset,
																														E_H_RESOURCELOAD.E_CURRENTSCENE,
																														"POP_SkillGroupPrefab",
																														-6.0f,
																														"POP_SkillGroupPrefab" + i,
																														string.Empty);
							// Only case 0 icons are shrunk to 0.65.
							PopupObject.transform.localScale								= new Vector3(0.65f, 0.65f, 1.0f);

							PopupPreafb														= PopupObject.GetComponent<POP_GroupPreafb>();
							// The sprite name is the kind prefix plus itemnum, so itemnum 9003
							// gives "Skill9003".
							PopupPreafb.ObjectSprite.spriteName								= "Skill" + Mng.I.StoreData.AttendanceCompensationData[i].itemnum;
							// The icon's own count label and backing are hidden; the count is
							// shown in the day slot's label instead.
							PopupPreafb.CountLabel.enabled									= false;
							PopupPreafb.BackSprite.enabled									= false;
							
							AttendancePopupSc.OffsetList[i].CountLabel.text					= Mng.I.StoreData.AttendanceCompensationData[i].count.ToString();
							
							// Tracked so that DestroyList can remove it on Exit.
							AttendanceList.Add(PopupObject);
						}
						else if(Mng.I.StoreData.AttendanceCompensationData[i].itemnum >= 1000 && Mng.I.StoreData.AttendanceCompensationData[i].itemnum <= 4999)
						{
							PopupObject														= HPrefabMng.I.CreatePrefab(AttendancePopupSc.OffsetList[i].Offset,
																														E_H_RESOURCELOAD.E_CURRENTSCENE,
																														"POP_ItemGroupPrefab",
																														-6.0f,
																														"POP_ItemGroupPrefab" + i,
																														string.Empty);
							PopupObject.transform.localScale								= new Vector3(0.65f, 0.65f, 1.0f);

							PopupPreafb														= PopupObject.GetComponent<POP_GroupPreafb>();
							PopupPreafb.ObjectSprite.spriteName								= "Item" + Mng.I.StoreData.AttendanceCompensationData[i].itemnum;
							PopupPreafb.CountLabel.enabled									= false;
							PopupPreafb.BackSprite.enabled									= false;
							
							AttendancePopupSc.OffsetList[i].CountLabel.text					= Mng.I.StoreData.AttendanceCompensationData[i].count.ToString();
							
							AttendanceList.Add(PopupObject);
						}
						else if(Mng.I.StoreData.AttendanceCompensationData[i].itemnum >= 5000)
						{
							PopupObject														= HPrefabMng.I.CreatePrefab(AttendancePopupSc.OffsetList[i].Offset,
																														E_H_RESOURCELOAD.E_CURRENTSCENE,
																														"POP_AccGroupPrefab",
																														-6.0f,
																														"POP_AccGroupPrefab" + i,
																														string.Empty);
							PopupObject.transform.localScale								= new Vector3(0.65f, 0.65f, 1.0f);

							PopupPreafb														= PopupObject.GetComponent<POP_GroupPreafb>();
							PopupPreafb.ObjectSprite.spriteName								= "Acc" + Mng.I.StoreData.AttendanceCompensationData[i].itemnum;
							PopupPreafb.CountLabel.enabled									= false;
							PopupPreafb.BackSprite.enabled									= false;
							
							AttendancePopupSc.OffsetList[i].CountLabel.text					= Mng.I.StoreData.AttendanceCompensationData[i].count.ToString();
							
							AttendanceList.Add(PopupObject);
						}
					}
					break;
					
				case 1 :
					{
						// Coin, gem and ticket icons keep their prefab scale and sprite; only the
						// count is set per day.
						PopupObject															= HPrefabMng.I.CreatePrefab(AttendancePopupSc.OffsetList[i].Offset,
																														E_H_RESOURCELOAD.E_CURRENTSCENE,
																														"POP_CoinGroupPrefab",
																														-6.0f,
																														"POP_CoinGroupPrefab" + i,
																														string.Empty);
						PopupPreafb															= PopupObject.GetComponent<POP_GroupPreafb>();
						PopupPreafb.CountLabel.enabled										= false;
						PopupPreafb.BackSprite.enabled										= false;
						
						AttendancePopupSc.OffsetList[i].CountLabel.text						= Mng.I.StoreData.AttendanceCompensationData[i].count.ToString();
						
						AttendanceList.Add(PopupObject);
					}
					break;
					
				case 2 :
					{
						PopupObject															= HPrefabMng.I.CreatePrefab(AttendancePopupSc.OffsetList[i].Offset,
																														E_H_RESOURCELOAD.E_CURRENTSCENE,
																														"POP_GemGroupPrefab",
																														-6.0f,
																														"POP_GemGroupPrefab" + i,
																														string.Empty);
						PopupPreafb															= PopupObject.GetComponent<POP_GroupPreafb>();
						PopupPreafb.CountLabel.enabled										= false;
						PopupPreafb.BackSprite.enabled										= false;
						
						AttendancePopupSc.OffsetList[i].CountLabel.text						= Mng.I.StoreData.AttendanceCompensationData[i].count.ToString();
						
						AttendanceList.Add(PopupObject);
					}
					break;
					
				case 3 :
					{
						PopupObject															= HPrefabMng.I.CreatePrefab(AttendancePopupSc.OffsetList[i].Offset,
																														E_H_RESOURCELOAD.E_CURRENTSCENE,
																														"POP_TicketGroupPrefab",
																														-6.0f,
																														"POP_TicketGroupPrefab" + i,
																														string.Empty);
						PopupPreafb															= PopupObject.GetComponent<POP_GroupPreafb>();
						PopupPreafb.CountLabel.enabled										= false;
						PopupPreafb.BackSprite.enabled										= false;
						
						AttendancePopupSc.OffsetList[i].CountLabel.text						= Mng.I.StoreData.AttendanceCompensationData[i].count.ToString();
						
						AttendanceList.Add(PopupObject);
					}
					break;
			}
		}
		
		// 이미 스탬프를 찍은 경우
		for(int j = 0; j < nDayCount - 1; ++j)
		{
			// Example: attendancecount 3 stamps slots 0 and 1 here, and the coroutine then
			// animates slot 2. A count of 0 or 1 stamps nothing here.
			AttendanceStampPopupSc.OffsetList[j].StampSprite.enabled	= true;
		}
		
		// nDayCount goes to the coroutine as the 1-based day whose stamp is animated.
		StartCoroutine(WaitCroutine(nDayCount));
	}
	
	/// <summary>
	/// Waits 1.5 seconds, then shows and plays the stamp for day nIndex at slot nIndex - 1, so
	/// nIndex must run from 1 to the slot count. Afterwards HEtcMng's bAttendanceFlag is set to
	/// true.
	/// </summary>
	IEnumerator		WaitCroutine(int nIndex)
	{
		yield return	new WaitForSeconds(1.5f);
		
		// 이미지 생성
		AttendanceStampPopupSc.OffsetList[nIndex - 1].StampSprite.enabled		= true;
		AttendanceStampPopupSc.OffsetList[nIndex - 1].AniCtrl.enabled			= true;
		AttendanceStampPopupSc.OffsetList[nIndex - 1].AniCtrl.playAutomatically	= true;
		AttendanceStampPopupSc.OffsetList[nIndex - 1].AniCtrl.Play();
		
		HEtcMng.I.bAttendanceFlag												= true;
		StopCoroutine("WaitCroutine");
	}
	
	void	OnShopAccSuccess()
	{
	}
	
	void	OnShopAccFail()
	{
		// On failure an OK popup aimed at HCommon_Exit3Btn is shown, then the failure is logged
		// with the user id and this handler's name.
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn",
												new Vector3(0, 0, -5.0f),
												26,
												27,
												false,
												E_H_POPUPWINDOWTYPE.E_OK);
		
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(),
													"OnShopAccFail() [HMainMenuScene.cs]");
	}

	void	OnShopAccError()
	{
		// On error an OK popup aimed at HGotoFirstScene is shown, with no log entry.
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene",
												new Vector3(0, 0, -5.0f),
												1,
												27,
												false,
												E_H_POPUPWINDOWTYPE.E_OK);
	}
	
	void	OnShopItemEnchantSuccess()
	{
	}
	
	void	OnShopItemEnchantFail()
	{
		// Same popup and logging as OnShopAccFail, with this handler's name in the log.
		HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn",
												new Vector3(0, 0, -5.0f),
												26,
												27,
												false,
												E_H_POPUPWINDOWTYPE.E_OK);
		
		HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(),
													"OnShopItemEnchantFail() [HMainMenuScene.cs]");
	}

	void	OnShopItemEnchantError()
	{
		// Same popup as OnShopAccError.
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene",
												new Vector3(0, 0, -5.0f),
												1,
												27,
												false,
												E_H_POPUPWINDOWTYPE.E_OK);
	}
}
