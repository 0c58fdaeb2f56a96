/*
 * Runs the adventure game scene. Awake builds the UI anchors, one of six random maps, the hidden
 * fever background and pause popup, the fever and time-extend effects, and the player's character,
 * then finds the wave animation and the loading object. Update waits until the loading object is
 * gone, spawns a random enemy, and shows a countdown one step every 0.7 s. At 2.8 s it tells
 * DObjectCtrlMng to start and picks fever or map music. Public methods show the result, time-up
 * and finale popups once each, and GetCloseTimeUp and GetCloseFinale report when those popups have
 * been destroyed.
 */
using UnityEngine;
using System.Collections.Generic;


public class DAdvSceneMng : MonoBehaviour
{
	/// <summary>
	/// Seconds between countdown steps; GameStartDelay is four steps, 0.7 × 4 = 2.8 s.
	/// </summary>
	const float Test = 0.7f;

	private float GameStartDelay = Test * 4;
	public List<GameObject> ResourceList;
	public bool IsGameStart;
	private float GameStartDelayCount;
	private int m_nCountDown;

	// count down 숫자 스케일값 설정
	public Vector3[] m_sCountDownScale;

	/// <summary>
	/// Countdown sprite names and prefab-name suffixes, indexed by m_nCountDown. m_sCountDownScale
	/// needs at least four entries, and this class never assigns it.
	/// </summary>
	private string[] m_sCountDownText = 
	{
		"Text_3",
		"Text_2",
		"Text_1",
		"Text_Go"
	};
	
	/// <summary>
	/// Reset to 0 in Start and increased by each CreateMonster call.
	/// </summary>
	public int EventNumber;
	/// <summary>
	/// Chooses fever or map music when the game starts; CreateTimeUpPopup clears it.
	/// </summary>
	public bool m_bIsFeverMode;
	public int TreasureBoxCount;

	
	//피버타임 Effect
	public Animation		pAniFever;
	public DTimeExtendAnimScript pAniTimeExtend;
	
	//피버타임 BG
	public GameObject DFeverBG;
	
	
	//내 캐릭터 넘버
	public int MyCharNumber;

	public Animation WaveAnimation;
	private GameObject LoadingObject;
	private bool IsLoading;
	public GameObject PausePopup;
	private bool IsResultPopup;

	// 타임업 관련
	private bool							IsTimeUpPopup;
	private GameObject 						TimeUpPopup;

	// 피니쉬 관련
	private bool							IsFinalePopup;
	private GameObject						FinalePopup;
	

	private static DAdvSceneMng m_Instance = null;
	public static DAdvSceneMng I { 
		get { 
			if( !m_Instance ) { 
				m_Instance = FindObjectOfType(typeof(DAdvSceneMng)) as DAdvSceneMng; 

				if( m_Instance == null ) 
				{
					Debug.Log("Fail to get Manager Instance [DAdvSceneMng.cs]");
					return null;
				}
			} 
			return m_Instance; 
		} 
	} 


	private void Awake ()
	{
		// Replaces any list assigned in the inspector; OnDestroy clears it and sets it to null.
		ResourceList = new List<GameObject>();		
		m_bIsFeverMode = false;
		m_nCountDown= 0;
		TreasureBoxCount = 0;
		

		Vector3 Pos;
		Pos = new Vector3();
        Vector3 vec = Vector3.one;
		
		//Top UI Offset
		Pos.x = 0.0f;
		Pos.y = 538.0f;
		Pos.z = -1.0f;
		
		HPrefabMng.I.CreatePrefab("UIAnchor", E_H_RESOURCELOAD.E_ADVENTURESCENE, "UI/DTop_Offset_UI",
			Pos, vec, "DTop_Offset_UI", string.Empty);
		
		
		//Bottom UI Offset
		Pos.x = -150.0f;
		Pos.y = 0.0f;
		Pos.z = -1.0f;
		
		HPrefabMng.I.CreatePrefab("UIAnchor", E_H_RESOURCELOAD.E_ADVENTURESCENE, "UI/DBottom_Offset_UI",
			Pos, vec, "DBottom_Offset_UI", string.Empty);

		
		//UI Top Center Point Offset
		Pos.x = 0.0f;
		Pos.y = 260.0f;
		Pos.z = 0.0f;
		
		HPrefabMng.I.CreatePrefab("UIAnchor", E_H_RESOURCELOAD.E_ADVENTURESCENE, "UI/DTopCenterUI",
			Pos, vec, "DTopCenterUI", string.Empty);
		
		//Top Under UI Offset
		Pos.x = 0.0f;
		Pos.y = 343.37f;
		Pos.z = -1.0f;
		HPrefabMng.I.CreatePrefab("UIAnchor", E_H_RESOURCELOAD.E_ADVENTURESCENE, "UI/DTopUnderUIOffset",
			Pos, vec , string.Empty, string.Empty);


		Pos.x = 0.0f;
		Pos.y = 345.0f;
		// The upper bound of the integer Random.Range is exclusive, so this loads DMap0 through
		// DMap5.
		HPrefabMng.I.CreatePrefab("MapAnchor", E_H_RESOURCELOAD.E_ADVENTURESCENE, "Map/DMap" + Random.Range(0,6),
			Pos, vec , string.Empty, string.Empty);


		Pos.z = -2.0f;
		DFeverBG = HPrefabMng.I.CreatePrefab("MapAnchor", E_H_RESOURCELOAD.E_ADVENTURESCENE, "Map/DFeverBG" ,
			Pos, vec , "DFeverBG", string.Empty);
		
		// The fever background is created hidden.
		DFeverBG.SetActiveRecursively(false);
		

		PausePopup = HPrefabMng.I.CreatePrefab("PopupPanel", E_H_RESOURCELOAD.E_ADVENTURESCENE, "UI/DPause_Popup", -30.0f, string.Empty, string.Empty);
		PausePopup.SetActiveRecursively(false);

		
		//FeverTime 이펙트
		Pos.x = -260.0f;
		Pos.y = -90.0f;
		Pos.z = -10.0f;
		// GetComponent is chained onto CreatePrefab, so the effect prefab must load or this
		// throws.
		pAniFever = HPrefabMng.I.CreatePrefab("StateAnchor", E_H_RESOURCELOAD.E_ADVENTURESCENE, "UI/DFeverUI",
		                                     	Pos, vec, string.Empty, string.Empty).GetComponent<Animation>();

		//TimeExtend 이펙트
		Pos.x = 0.0f;
		pAniTimeExtend = HPrefabMng.I.CreatePrefab("StateAnchor", E_H_RESOURCELOAD.E_ADVENTURESCENE, "UI/DTimeExtendUI",
		                                     	Pos, vec, string.Empty, string.Empty).GetComponent<DTimeExtendAnimScript>();
		pAniTimeExtend.enabled = false;

		// Chooses the prefab path, for example character 3 loads "Char/DChar3Prefab".
		MyCharNumber = Mng.I.MeUserInfo.UserTable.character;
		GameObject MyChar = HPrefabMng.I.CreatePrefab("2_MyCharOffset", E_H_RESOURCELOAD.E_ADVENTURESCENE, "Char/DChar"+MyCharNumber+"Prefab", 0.0f, string.Empty, string.Empty);
		MyChar.transform.localEulerAngles = Vector3.zero;


		// Needs an active object named "BlockObject" in the scene, otherwise GetComponent throws
		// on null.
		WaveAnimation = GameObject.Find("BlockObject").GetComponent<Animation>();

		// Update stays in loading mode until this object is destroyed, using Unity's null test.
		LoadingObject = GameObject.Find("Loading");
		IsLoading = true;
	}


	private void Start ()
	{
		GameStartDelayCount = Time.time;
		IsGameStart = false;
		EventNumber = 0;
		m_bIsFeverMode = false;
		
		if( DTakeItem.bTakeHourGlass )
		{
			DGameTimer.I.SetGlassTime();
		}

		// The int cast truncates, so a time of 60.9 shows as "60".
		DObjectCtrlMng.I.TimeLabel.text = ((int)DGameTimer.I.DefaultGameTime).ToString();
	}


	private void OnDestroy()
	{
		HPrefabMng.I.DestroyPrefabs();

		ResourceList.Clear();
		ResourceList = null;
	}


	private void Update()
	{
		if (!IsLoading)
		{
			//Game Start
			if (!IsGameStart && Time.time - GameStartDelayCount >= GameStartDelay)
			{
				DObjectCtrlMng.I.GameStart();
				IsGameStart = true;

				if (m_bIsFeverMode)
				{
					DGameSoundManager.PlayBgm(E_D_BGM_GAME.E_D_FEVER);
				}
				else
				{
					DGameSoundManager.PlayBgm(E_D_BGM_GAME.E_D_BGM_MAP4);
				}
			}
			else if (!IsGameStart && Time.time - GameStartDelayCount >= m_nCountDown * Test)
			{
				
				GameObject CountDown = HPrefabMng.I.CreatePrefab("GameAnchor", E_H_RESOURCELOAD.E_ADVENTURESCENE, "UI/DCountDown",
					new Vector3(0,265,-1), new Vector3(0.5f, 0.5f, 1f), "CountDown" + m_sCountDownText[m_nCountDown], string.Empty);
				CountDown.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = m_sCountDownText[m_nCountDown];
				CountDown.transform.FindChild("Sprite").GetComponent<UISprite>().transform.localScale = m_sCountDownScale[m_nCountDown];
				
				// Relies on four consecutive sound values starting at E_D_SOUND_COUNT1; step 0
				// plays COUNT1 and step 3 plays COUNT1+3.
				DGameSoundManager.PlaySound((E_D_SOUND_GAME)((int)E_D_SOUND_GAME.E_D_SOUND_COUNT1 + m_nCountDown));
				m_nCountDown++;
				
				// Runs right after the second countdown number is shown, about 0.7 s into the
				// countdown.
				if (m_nCountDown == 2)
				{
					DObjectCtrlMng.I.bGameInit = false;
				}
			}
		}
		else
		{
			// Resetting the start time every frame while loading makes the countdown begin only
			// when loading ends, on the next frame with elapsed time near 0.
			GameStartDelayCount = Time.time;
			if (LoadingObject == null)
			{
				IsLoading = false;
				// Spawned once, on the frame the loading object disappears.
				CreateMonster();
			}
		}
	}

	
	//게임결과 구현
	public void CreateResultPopup()
	{
		if (IsResultPopup)
		{
			return;
		}
		
		HPrefabMng.I.CreatePrefab("PopupOffset_III_Panel", E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/JResultPopup", -1.0f, string.Empty, string.Empty);
		DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_RESULTSET);
		IsResultPopup = true;
	}

	// 타임업
	public void CreateTimeUpPopup()
	{
		if (IsTimeUpPopup) { return; }
		
		I.m_bIsFeverMode = false;
		
		TimeUpPopup = HPrefabMng.I.CreatePrefab("Center_Offset", E_H_RESOURCELOAD.E_ADVENTURESCENE, "UI/DUITimeUp", 0.0f, string.Empty, string.Empty);
		
		DGameSoundManager.StopBgm();
		DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TIMEOVER);
		IsTimeUpPopup = true;
	}
	
	/// <summary>
	/// False before the popup is created; true only after it was created and the object has since
	/// been destroyed.
	/// </summary>
	public bool GetCloseTimeUp()
	{
		if (TimeUpPopup == null && IsTimeUpPopup)
		{
			return true;
		}
		return false;
	}
	
	// 피니쉬
	public void CreateFinalePopup()
	{
		if (IsFinalePopup) { return; }
		
		FinalePopup = HPrefabMng.I.CreatePrefab("Center_Offset", E_H_RESOURCELOAD.E_ADVENTURESCENE, "UI/DUIFinale", 0.0f, string.Empty, string.Empty);
		
		DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_FINALE);
		IsFinalePopup = true;
	}
	
	public bool GetCloseFinale()
	{
		if (FinalePopup == null && IsFinalePopup)
		{
			return true;
		}
		return false;
	}


	public void CreateMonster()
	{
		EventNumber++;
		//몬스터
		GameObject EnermyChar =  HPrefabMng.I.CreatePrefab("3_EnermyCharOffset", E_H_RESOURCELOAD.E_ADVENTURESCENE, 
			"CharEnermy/DEChar" +Random.Range(0,15), 0.0f, "EnermyChar", string.Empty);

		EnermyChar.transform.localEulerAngles = Vector3.zero;
	}
}
