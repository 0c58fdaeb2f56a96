using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene manager for the login-by-social-account screen; holds one current State and runs it each
/// frame, keeping a short history of the two scenes before it.
/// </summary>
public class HFBLoginSceneMng : MonoBehaviour
{
	public State cSceneCurrent;
	public State cPrevScene;
	public State cPrevPrevScene;
	public State cFrontScene;
	public List<GameObject> ResourceList;
	public List<State> cSceneList;
	
	// Global variable access point
	static HFBLoginSceneMng m_Instance = null;
	/// <summary>
	/// Lazily finds the manager in the loaded scene on first use; returns null when none exists, so
	/// callers must check before use.
	/// </summary>
	public static HFBLoginSceneMng I 
	{
		get 
		{  
			if(null == m_Instance)
			{
				m_Instance = FindObjectOfType (typeof(HFBLoginSceneMng)) as HFBLoginSceneMng;
				
				if(null == m_Instance)
				{
					Debug.Log("Fail to get Manager Instance [HFBLoginSceneMng.cs]");
					return null;
				}
			}
			return m_Instance; 
		}
	}
	
	/// <summary>
	/// Runs before Start, so prefabs left by an earlier scene are cleared before the first scene's
	/// Enter creates new ones.
	/// </summary>
	void Awake()
	{
		//**[Caution] --- HStateMng.cs Delete must be described first!!!! ---//
		HPrefabMng.I.DestroyPrefabs();
	}	
	
	void Start() 
	{
		ResourceList = new List<GameObject>();
		// The starting scene comes from HEtcMng, so the index it holds must match a slot in
		// cSceneList.
		ChangeScene( HEtcMng.I.eFBookScene) ;
		
		//**[Caution]-- When setting up a bit of trouble from the lobby get the prefab. 
		GameObject buff1 =  GameObject.Find("1_Mngs");
		if(buff1 != null)
		{
			Debug.Log("Destroy userInfo=----------------------------------------------------------------");
			// Removes the "1_Mngs" object carried over from the lobby so its managers do not run
			// alongside this scene.
			DestroyObject(buff1);
		}
	}
	
	void Update() 
	{
		if( GetCurrentScene() != null )
		{
			GetCurrentScene().Execute(Time.deltaTime);
		}
	}
	
	// Find the current scene
	public State GetCurrentScene( E_H_1_FACEBOOKLOGINSCENE eSscene  )
	{
		// The enum value is used directly as a list index, so the enum order must match the order
		// of cSceneList in the inspector.
		return cSceneList[ (int)( eSscene ) ];
	}
	
	// Display warehouse
	public void ChangeScene(  E_H_1_FACEBOOKLOGINSCENE eScene  )
	{
		// Throws if the enum value is past the end of cSceneList; an empty slot is caught just
		// below.
		State NextScene = cSceneList[ (int)( eScene ) ];
		
		if( !NextScene ) { return; }
		
		//Currently the same scene, end
		if( cSceneCurrent == NextScene ) 
			return;
		
		//If this is not there then the new scene
		if (NextScene != null)
		{
			// First scene ever: it is only entered, with no Exit and no history shift.
			if(cSceneCurrent == null)
			{
				cSceneCurrent	= NextScene;
				//Call Enter new scene.
				cSceneCurrent.Enter();
			}
			else
			{
				//If you have been just turned off.
				//Current Scene Add Data
				cFrontScene		= NextScene;//Next Existing Information most recently displayed to save a previous scene that becomes
				// Exit runs on the old scene before history shifts, so Exit still sees itself as
				// the current scene.
				cSceneCurrent.Exit();
				//Current Scene Add Data
				cPrevPrevScene	= cPrevScene;//Store information on the previous scene to save a previous scene a front
				// History keeps only two steps back; the oldest entry is dropped on every change.
				cPrevScene		= cSceneCurrent;//Stores information of the current scene to save the information precedes current scene
				cSceneCurrent	= NextScene;
				
				//Call enter the new scene.
				cSceneCurrent.Enter();
			}
		}
	}
	
	//Please check improper value by checking return value proper function call 
	//"E_SCENE"	Entry declaration order with the order is important!!!!!!
	int GetSceneEnum(string sClassName)
	{
		// Maps a scene class name to its index; any unknown name falls to the last index.
		switch(sClassName)
		{
		case "HFBLoginScene":			return 0;
		default:						return 1;
		}
	}
	
	//Returns the current scene(properties)
	public State GetCurrentScene()
	{
		return cSceneCurrent;
	}
	
	//Store the data currently in Scene
	public State GetPrevState()
	{
		return cPrevScene;
	}
	
	//Store the data currently in Scene a front
	public State GetPrevPrevState()
	{
		return cPrevPrevScene;
	}
	
	//Returns the front Scene
	public State GetFrontState()
	{
		return cFrontScene;
	}
}

/// <summary>
/// Scene manager for the account login and sign-up screens; same switching rules as the other login
/// manager.
/// </summary>
public class HGSLoginSceneMng : MonoBehaviour
{
	public State cSceneCurrent;
	public State cPrevScene;
	public State cPrevPrevScene;
	public State cFrontScene;
	public List<GameObject> ResourceList;
	public List<State> cSceneList;
	public bool	bLoginServerConnect;
	
	
	// Global variable access point
	static HGSLoginSceneMng m_Instance = null;
	public static HGSLoginSceneMng I 
	{
		get 
		{  
			if(null == m_Instance)
			{
				m_Instance = FindObjectOfType (typeof(HGSLoginSceneMng)) as HGSLoginSceneMng;
				
				if(null == m_Instance)
				{
					Debug.Log("Fail to get Manager Instance [HGSLoginSceneMng.cs]");
					return null;
				}
			}
			return m_Instance; 
		}
	}
	
	/// <summary>
	/// Clears prefabs left by the previous scene before Start enters the first state.
	/// </summary>
	void Awake()
	{
		//**[Caution] --- HStateMng.cs Delete must be described first!!!! ---//
		HPrefabMng.I.DestroyPrefabs();
	}		
	
	void Start() 
	{
		ResourceList = new List<GameObject>();
		ChangeScene( HEtcMng.I.eLoginScene) ;
	}
	
	void Update() 
	{
		if( GetCurrentScene() != null )
		{
			GetCurrentScene().Execute(Time.deltaTime);
		}
	}
	
	// Find the current scene
	public State GetCurrentScene( E_H_2_LOGINSCENE eSscene  )
	{
		return cSceneList[ (int)( eSscene ) ];
	}
	
	// Display warehouse
	public void ChangeScene(  E_H_2_LOGINSCENE eScene  )
	{
		// Enum value indexes cSceneList directly; the inspector order must follow the enum order.
		State NextScene = cSceneList[ (int)( eScene ) ];
		
		if( !NextScene ) { return; }
		
		//Currently the same scene, end
		if( cSceneCurrent == NextScene ) 
			return;
		
		//If this is not there then the new scene
		if (NextScene != null)
		{
			// First scene is only entered; later changes Exit the old one and shift the two-step
			// history.
			if(cSceneCurrent == null)
			{
				cSceneCurrent	= NextScene;
				//Call Enter new scene.
				cSceneCurrent.Enter();
			}
			else
			{
				//If you have been just turned off.
				//Current Scene Add Data
				cFrontScene		= NextScene;//Next Existing Information most recently displayed to save a previous scene that becomes
				cSceneCurrent.Exit();
				//Current Scene Add Data
				cPrevPrevScene	= cPrevScene;//Store information on the previous scene to save a previous scene a front
				cPrevScene		= cSceneCurrent;//Stores information of the current scene to save the information precedes current scene
				cSceneCurrent	= NextScene;
				
				//Call enter the new scene.
				cSceneCurrent.Enter();
			}
		}
	}
	
	//Please check improper value by checking return value proper function call 
	//"E_SCENE"	Entry declaration order with the order is important!!!!!!
	int GetSceneEnum(string sClassName)
	{
		// Unknown class names map to index 2, past the two named scenes.
		switch(sClassName)
		{
		case "HGSLoginScene":			return 0;
		case "HGSSubscribeScene":		return 1;
		default:						return 2;
		}
	}
	
	//Returns the current scene(properties)
	public State GetCurrentScene()
	{
		return cSceneCurrent;
	}
	
	//Store the data currently in Scene
	public State GetPrevState()
	{
		return cPrevScene;
	}
	
	//Store the data currently in Scene a front
	public State GetPrevPrevState()
	{
		return cPrevPrevScene;
	}
	
	//Returns the front Scene
	public State GetFrontState()
	{
		return cFrontScene;
	}
}

///<summary>
/// Login scene
/// </summary>
public class HGSLoginScene : State
{
	public HGSLoginScene()
	{
	}
	
	public override void Enter()
	{
		// The created clone is later removed by its "(Clone)" name in Exit, so the prefab name
		// here and there must stay in step.
		HPrefabMng.I.CreatePrefab( "PopupOffset_I", E_H_RESOURCELOAD.E_CURRENTSCENE, "HGSLoginInfoPrefab" , -1.0f);
	}
	
	public override void Execute(float fDt)
	{
	}
	
	public override void Exit()
	{
		HPrefabMng.I.DestroyPrefab( "HGSLoginInfoPrefab(Clone)" );	
		
	}
	
	public override string GetClassName()
	{
		return "HGSLoginScene";
	}
}

///<summary>
/// Subscribe scene
/// </summary>
public class HGSSubscribeScene : State
{
	public HGSSubscribeScene()
	{
	}
	
	public override void Enter()
	{
		// Nothing is destroyed in Exit, so this popup must be removed elsewhere or it stays after
		// leaving the scene.
		HPrefabMng.I.CreatePrefab( "PopupOffset_I", E_H_RESOURCELOAD.E_CURRENTSCENE, "HGSSubscribePrefab", -3.0f );
	}
	
	public override void Execute(float fDt)
	{
	}
	
	public override void Exit()
	{
	}
	
	public override string GetClassName()
	{
		return "HGSSubscribeScene";
	}
}
