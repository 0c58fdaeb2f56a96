/*
 * Runs the lobby's scene state machine and its top menu. HMainMenuSceneMng is a singleton found on
 * first use. On Awake it clears prefabs, forces landscape and builds the menu prefab; in Start it
 * picks the first State from the loaded Unity level; and in Update it ticks the current State.
 * ChangeScene maps a scene enum to an entry of cSceneList, exits the old State, enters the new one
 * and records history in ChangeSceneList, which PrevChangeScene walks back. UpdateBtnActive swaps
 * the option and exit buttons to suit the State, and HSelectInfoInShop carries the item slot
 * chosen through SetSelItemSlotInfo.
 */
using GameCommon;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds no item, slot 0 and E_H_INVEN until SetSelItemSlotInfo fills it.
/// </summary>
public class HSelectInfoInShop
{
	public E_H_EQUIP_ITEM_INVENTAP	eSelectType;
	public PItem_Data				ItemData		= null;
	public int						nSlotNum		= 0;
	public E_H_INVEN_SLOT			eSlotInven		= E_H_INVEN_SLOT.E_H_INVEN;
}

public class HMainMenuSceneMng : MonoBehaviour
{
	public GameObject	TopEquipBtnGam;
	public GameObject	TopExitBtnGam;
	public GameObject	TopMissionBtnGam;
	public GameObject	TopMyRooomBtnGam;
	public GameObject	TopOptionBtnGam;
	public GameObject	TopShopBtnGam;
	
	public GameObject	TopCenterAnchor;
	public GameObject	TopLeftAnchor;
	public GameObject	TopRightAnchor;
	public GameObject	BottomCenterAnchor;
	public GameObject	BottomRightAnchor;
	
	public HAnimationCtrlEvent	TopEquipBtnAniCtrl;
	public HAnimationCtrlEvent	TopExitBtnAniCtrl;
	public HAnimationCtrlEvent	TopMissionBtnAniCtrl;
	public HAnimationCtrlEvent	TopMyRooomBtnAniCtrl;
	public HAnimationCtrlEvent	TopOptionBtnAniCtrl;
	public HAnimationCtrlEvent	TopShopBtnAniCtrl;
	
	public HSelectInfoInShop		SelectEquipItemInfo;
	
	/// <summary>
	/// Null until the first ChangeScene, which then enters its State without any Exit.
	/// </summary>
	public State				cSceneCurrent;
	public List<GameObject>		ResourceList;
	/// <summary>
	/// Nothing here creates this list, so it must already hold the States. In 9_Room and
	/// 10_GameRoom, ChangeScene reads it by a remapped index; elsewhere it reads it by the enum
	/// value.
	/// </summary>
	public List<State>			cSceneList;
	/// <summary>
	/// Back history; the last entry is the State that PrevChangeScene returns to.
	/// </summary>
	public List<State>			ChangeSceneList;
	public E_H_SLOTORINVEN		eSlotOrInven;
	
	static HMainMenuSceneMng m_Instance = null;
	/// <summary>
	/// Finds the first instance in the scene on first use and caches it. If none exists it logs and
	/// returns null, so callers get null.
	/// </summary>
	public static HMainMenuSceneMng I {
		get {
			if(null == m_Instance) {
				
				m_Instance = FindObjectOfType(typeof(HMainMenuSceneMng)) as HMainMenuSceneMng;
				
				if(null == m_Instance) {
					Debug.Log("Fail to get Manager Instance [HMainMenuSceneMng.cs]");
					return null;
				}	
			}
			
			return m_Instance;
		}
	}
	
	void	Awake()
	{
		// Prefabs are cleared before the menu prefab is created, so the new menu is not removed
		// with them.
		HPrefabMng.I.DestroyPrefabs();
		
		Screen.orientation = ScreenOrientation.Landscape;

		CreateMainMenu();
	}
	
	void	Start()
	{
		// The lists are created before ChangeScene below, which pushes into ChangeSceneList.
		ResourceList		= new List<GameObject>();
		ChangeSceneList		= new List<State>();
		SelectEquipItemInfo	= new HSelectInfoInShop();
		
		// Only these three levels pick a first State. In any other level cSceneCurrent stays null
		// and Update does nothing.
		switch(Application.loadedLevelName)
		{
			case	"3_Lobby" :
				ChangeScene(HEtcMng.I.eLobbyScene);
				break;
				
			case	"9_Room" :
				ChangeScene(HEtcMng.I.eRoomScene);
				break;
				
			case	"10_GameRoom" :
				ChangeScene(HEtcMng.I.eGameRoomScene);
				break;
		}

		AspectRatio eAspectRatio = AspectRatios.GetAspectRatio();
		switch(eAspectRatio)
		{
			// On 4:3 screens the top groups move to fixed local x positions. GameObject.Find
			// returns only active objects and gives null when none matches.
			case AspectRatio.Aspect4by3:
			{
				GameObject MainLeftAnchorGam = GameObject.Find("HMM_TopLeftGroup");
				GameObject MainRightAnchorGam = GameObject.Find("HMM_TopRightGroup");
				
				Vector3 MainLeftAnchorVec = MainLeftAnchorGam.transform.localPosition;
				MainLeftAnchorVec.x = 170.0f;
				MainLeftAnchorGam.transform.localPosition = MainLeftAnchorVec;
				
				Vector3 MainRightAnchorVec = MainRightAnchorGam.transform.localPosition;
				MainRightAnchorVec.x = 10.0f;
				MainRightAnchorGam.transform.localPosition = MainRightAnchorVec;
				break;
			}
			default:
			{
				break;
			}
		}
	}
	
	void	Update() 
	{
		if(GetCurrentScene() != null)
			GetCurrentScene().Execute(Time.deltaTime);
	}
	
	
	void	PushScene(State Scene)
	{
		ChangeSceneList.Add(Scene);
	}
	
	void	PopScene(State Scene)
	{
		// Removes the last occurrence of Scene. If Scene is absent, LastIndexOf gives -1 and
		// RemoveAt throws.
		ChangeSceneList.RemoveAt(ChangeSceneList.LastIndexOf(Scene));
	}
	
	public	void	BackListClearAll()
	{
		// Leaves the history holding just the first State of cSceneList.
		ChangeSceneList.Clear();
		ChangeSceneList.Add(cSceneList[0]);
	}
	
	public	State	GetCurrentScene(E_H_3_LOBBYSCENE eSscene)
	{	
		// Indexes cSceneList by the raw enum value, without the per-level remapping that
		// ChangeScene applies.
		return cSceneList[(int)eSscene];
	}
	
	public	void	ChangeSceneState(State ChScene)
	{
		// Switches without adding history. A class name that GetSceneEnum does not know gives
		// E_MAX and no change.
		E_H_3_LOBBYSCENE	eLobyScene = GetSceneEnum(ChScene.GetClassName());
		if (eLobyScene == E_H_3_LOBBYSCENE.E_MAX)
		{
			Debug.Log("eLobyScene is E_MAX (ChangeSceneState()/HMainMenuSceneMng.cs]");
			return;
		}
		
		ChangeScene(eLobyScene, false);
	}
	
	public	void	PrevChangeScene()
	{
		// Example: entering the main menu first gives [Main]; changing to CharSel pushes Main
		// again, giving [Main, Main]; going back enters Main without a push and pops, leaving
		// [Main]. Another back only pops, because ChangeScene refuses the same State, and a back
		// with an empty list just logs.
		int		nChSceneCount = ChangeSceneList.Count - 1;		
		if(nChSceneCount < 0)
		{
			Debug.Log("Scene is NULL [BackChangeScene()/HMainMenuSceneMng.cs]");
			return;
		}
		// Switch first, then pop. The last equal entry is taken out, so a state that appears
		// twice keeps its earlier place in the history.
		ChangeSceneState(ChangeSceneList[nChSceneCount]);
		PopScene(ChangeSceneList[nChSceneCount]);
	}
	
	public	void	ChangeScene(E_H_3_LOBBYSCENE eScene, bool bPushFlag = true)
	{
		State pNewState = null;
		
		// 씬은 순환 구조이기때문에 인덱스를 맞추 줘야 함
		if(Application.loadedLevelName == "9_Room")
		{
			// The 9_Room mapping puts lobby 1, lobby 2, character select, equip and shop at 0 to
			// 4; any other enum falls back to entry 0.
			int		nIndex		= 0;
			
			switch(eScene)
			{
				case	E_H_3_LOBBYSCENE.E_HUSERBATTLELOBBY1SCENE :
					nIndex	= 0;
					break;
					
				case	E_H_3_LOBBYSCENE.E_HUSERBATTLELOBBY2SCENE :
					nIndex	= 1;
					break;
					
				case	E_H_3_LOBBYSCENE.E_HCHARSELSCENE :
					nIndex	= 2;
					break;

				case	E_H_3_LOBBYSCENE.E_HMYROOMEQUIPSCENE :
					nIndex	= 3;
					break;
					
				case	E_H_3_LOBBYSCENE.E_HMYROOMSHOPSCENE :
					nIndex	= 4;
					break;
					
				default :
					nIndex	= 0;
					break;
			}
			
			pNewState	= cSceneList[nIndex];
		}
		else if(Application.loadedLevelName == "10_GameRoom")
		{
			// The 10_GameRoom mapping puts battle room, character select, equip and shop at 0 to
			// 3; anything else goes to 0.
			int		nIndex	= 0;
			
			switch(eScene)
			{
				case	E_H_3_LOBBYSCENE.E_HUSERBATTLEROOMSCENE :
					nIndex	= 0;
					break;
					
				case	E_H_3_LOBBYSCENE.E_HCHARSELSCENE :
					nIndex	= 1;
					break;
					
				case	E_H_3_LOBBYSCENE.E_HMYROOMEQUIPSCENE :
					nIndex	= 2;
					break;
					
				case	E_H_3_LOBBYSCENE.E_HMYROOMSHOPSCENE :
					nIndex	= 3;
					break;
					
				default :
					nIndex	= 0;
					break;
			}
			
			pNewState	= cSceneList[nIndex];
		}
		else
		{
			// In other levels the enum value is the index, so cSceneList must follow the enum
			// order.
			pNewState	= cSceneList[(int)eScene];
		}
		
		// The bool cast is false for null or for a destroyed Unity object.
		if(!(bool)pNewState)
		{
			Debug.Log("pNewState is null [ChangeScene()/HMainMenuSceneMng.cs]");
			return ;
		}
		// Asking for the current State does nothing, so Exit and Enter never run on the same State
		// back to back.
		if(cSceneCurrent == pNewState)
		{
			Debug.Log("cSceneCurrent == pNewState [ChangeScene()/HMainMenuSceneMng.cs]");
			return ;
		}
		
		if(pNewState != null)
		{
			if(cSceneCurrent == null)
			{
				// The first State pushes itself, since there is no previous State to record.
				cSceneCurrent			= pNewState;
				UpdateBtnActive();
				PushScene(pNewState);
				cSceneCurrent.Enter();
			}
			else
			{
				// The old State exits first, and PreScene is set to the State just left.
				cSceneCurrent.Exit();
				
				pNewState.PreScene		= cSceneCurrent;
				
				// PrevChangeScene passes false here, so going back does not record the State being
				// left.
				if(bPushFlag == true)
				{
					PushScene(cSceneCurrent);
				}

				cSceneCurrent			= pNewState;
				// Buttons update after cSceneCurrent changes and before Enter runs.
				UpdateBtnActive();
				cSceneCurrent.Enter();
			}	
		}
	}
	
	void	UpdateBtnActive()
	{
		if(GetCurrentScene() == null)
		{
			Debug.Log("GetCurrentScene() is null [UpdateBtnActive()/HMainMenuSceneMng.cs]");
			return;
		}
		switch(GetCurrentScene().GetClassName())
		{
			case	"HMainMenuScene" :
				TopOptionBtnGam.SetActiveRecursively(true);
				TopExitBtnGam.SetActiveRecursively(false);
				break;
				
			case	"HCharSelScene" :
			case	"HMyRoomEquipScene" :
			case	"HMyRoomShopScene" :
			case	"HBattleReady1Scene" :
			case	"HBattleReady2Scene" :
			case	"HUserBattleLobby1Scene" :
			case	"HUserBattleLobby2Scene" :
			case	"HUserBattleLobbyScene" :
			case	"HAdvReadyScene" :
			case 	"HAdventureScene" :
				TopOptionBtnGam.SetActiveRecursively(false);
				TopExitBtnGam.SetActiveRecursively(true);
				break;
				
			// Unknown names only log, leaving both buttons as they were.
			default :
				Debug.Log(GetCurrentScene().GetClassName() + " : No Match [UpdateBtnActive(..)/HMainMenuSceneMng.cs]");
				break;
		}
	}
	
	/// <summary>
	/// Maps GetClassName strings back to enum values; note that "HUserBattleLobbyScene" maps to
	/// E_HUSERBATTLEROOMSCENE. E_MAX marks an unknown name.
	/// </summary>
	E_H_3_LOBBYSCENE	GetSceneEnum(string sClassName)
	{
		switch(sClassName)
		{
			case "HMainMenuScene" :
				return	E_H_3_LOBBYSCENE.E_HMAINMENUSCENE;
				
			case "HCharSelScene" :
				return E_H_3_LOBBYSCENE.E_HCHARSELSCENE;
				
			case "HMyRoomEquipScene" :
				return E_H_3_LOBBYSCENE.E_HMYROOMEQUIPSCENE;
				
			case "HBattleReady1Scene" :
				return E_H_3_LOBBYSCENE.E_HBATTLEREADY1SCENE;
				
			case "HBattleReady2Scene" :
				return E_H_3_LOBBYSCENE.E_HBATTLEREADY2SCENE;
				
			case "HMyRoomShopScene" :
				return E_H_3_LOBBYSCENE.E_HMYROOMSHOPSCENE;
				
			case "HUserBattleLobby1Scene" :
				return E_H_3_LOBBYSCENE.E_HUSERBATTLELOBBY1SCENE;
				
			case "HUserBattleLobby2Scene" :
				return E_H_3_LOBBYSCENE.E_HUSERBATTLELOBBY2SCENE;
				
			case "HUserBattleLobbyScene" :
				return E_H_3_LOBBYSCENE.E_HUSERBATTLEROOMSCENE;
				
			case "HAdventureScene" :
				return E_H_3_LOBBYSCENE.E_HADVENTURESCENE;
				
			case "HAdvReadyScene" :
				return E_H_3_LOBBYSCENE.E_HADVREADYSCENE;
				
			default :
				return E_H_3_LOBBYSCENE.E_MAX;
		}
	}
	
	public 	State	GetCurrentScene()
	{
		return	cSceneCurrent;
	}
	
	public	void	SetMainMenuShowFlag(bool bFlag)
	{
		// All five anchors are shown or hidden together.
		TopCenterAnchor.SetActiveRecursively(bFlag);
		TopLeftAnchor.SetActiveRecursively(bFlag);
		TopRightAnchor.SetActiveRecursively(bFlag);
		
		BottomCenterAnchor.SetActiveRecursively(bFlag);
		BottomRightAnchor.SetActiveRecursively(bFlag);
	}
	
	public	void	CreateMainMenu()
	{
		GameObject	Menus = null;
		
		// Builds the menu under "2D Camera" and wires the anchors and three top-right buttons by
		// child name. A missing child makes FindChild return null, and the .gameObject access then
		// throws. The other button and animation fields are not set here.
		Menus = HPrefabMng.I.CreatePrefab("2D Camera",
											E_H_RESOURCELOAD.E_CURRENTSCENE,
											"1_MainMenus",
											0.0f,
											string.Empty,
											string.Empty);
		
		TopCenterAnchor	= Menus.transform.FindChild("0_TopCenterAnchor").gameObject;		// 0 (센터)
		
		TopLeftAnchor	= Menus.transform.FindChild("1_TopLeftAnchor").gameObject;		// 1
		
		TopRightAnchor	= Menus.transform.FindChild("2_TopRightAnchor").gameObject;		// 2
		Transform TopRightChild	= TopRightAnchor.transform.FindChild("HMM_TopRightGroup");
		TopExitBtnGam	= TopRightChild.transform.FindChild("HMM_TopExitBtn").gameObject;
		TopMissionBtnGam	= TopRightChild.transform.FindChild("HMM_TopMissionBtn").gameObject;
		TopOptionBtnGam	= TopRightChild.transform.FindChild("HMM_TopOptionBtn").gameObject;
		
		BottomCenterAnchor	= Menus.transform.FindChild("4_BottomCenterAnchor").gameObject;	// 4 (센터)
		
		BottomRightAnchor	= Menus.transform.FindChild("5_BottomRightAnchor").gameObject;	// 5
		
	}
	public	void	SetSelItemSlotInfo(PItem_Data ItemData,string sName,E_H_INVEN_SLOT eInvenSlot)
	{
		SelectEquipItemInfo.eSelectType	 = E_H_EQUIP_ITEM_INVENTAP.E_H_ITEM_TAP;
        SelectEquipItemInfo.ItemData = ItemData;
        
		// The slot number is the digits after the first 9 characters of sName. A name shorter than
		// 9 characters, or with non-digits after them, throws.
		int		nSeekStart	= 9;
		int		nSlotNum	= int.Parse(sName.Substring(nSeekStart));
		SelectEquipItemInfo.nSlotNum  = nSlotNum;
		SelectEquipItemInfo.eSlotInven = eInvenSlot;
	}
	
	void	OnInfoRefreshSuccess()
	{
		HEtcMng.I.SendResponseMessage("OnUpdateNewSpirteMessage");
		// The ticket count is recalculated before the ticket message is sent.
		HEtcMng.I.CalcTicketUpdate();
		HEtcMng.I.SendResponseMessage("OnSetTicketMessage");
	}
}
