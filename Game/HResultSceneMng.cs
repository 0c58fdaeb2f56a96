using UnityEngine;
using System.Collections.Generic;

public class HResultSceneMng : MonoBehaviour
{

	public State cSceneCurrent;
	public List<GameObject>	ResourceList;
	public List<State> cSceneList;
	public List<State> ChangeSceneList;

	private static HResultSceneMng m_Instance = null;
	public static HResultSceneMng I
	{
		get
		{
			if(null == m_Instance)
			{
				
				m_Instance = FindObjectOfType(typeof(HResultSceneMng )) as HResultSceneMng ;
				if(null == m_Instance)
				{
					Debug.Log("Fail to get Manager Instance [HMainMenuSceneMng.cs]");
					return null;
				}
				
			}
			return m_Instance;
		}
	}

	// Use this for initialization
	void Awake()
	{
		// Clears prefabs held by HPrefabMng before Start enters the first state.
		HPrefabMng.I.DestroyPrefabs();
		
	}
	
	// Use this for initialization
	void Start ()
	{
		
		Input.multiTouchEnabled = false;
       
		ResourceList = new List<GameObject>();	
		ChangeSceneList = new List<State>();
		
		// ChangeSceneList must exist before this call, because the first ChangeScene pushes onto
		// the history.
		ChangeScene(HEtcMng.I.eResultScene);

	}
	
	// Update is called once per frame
	void Update ()
	{
		if(this.GetCurrentScene() != null)
		{
			this.GetCurrentScene().Execute(Time.deltaTime);	
		}
		
		
	}
	
	private void PushScene(State Scene)
	{
		ChangeSceneList.Add(Scene);
	}

	private void PopScene(State Scene)
	{
		// Removes the last occurrence of Scene. Scene must be in the list, because LastIndexOf
		// returns -1 otherwise and RemoveAt then throws.
		ChangeSceneList.RemoveAt(ChangeSceneList.LastIndexOf(Scene));
	}
    
    public void BackListClearAll()
    {
        ChangeSceneList.Clear();
        // Resets history to hold only the first entry of cSceneList, so a later PrevChangeScene
        // goes back there.
        ChangeSceneList.Add(cSceneList[0]);

    }


    public State GetCurrentScene(E_J_6_RESULTSCENE eSscene)
	{
		return cSceneList[(int)eSscene];
		
	}

	public void ChangeSceneState(State ChScene)
	{
		// Maps the state back to its enum through its class name. Only HResultScene is mapped, so
		// any other state logs and leaves the scene unchanged.
		E_J_6_RESULTSCENE SceneCnt = GetSceneEnum(ChScene.GetClassName());
		
		if(SceneCnt == E_J_6_RESULTSCENE.E_MAX)
		{
			Debug.Log("eLobyScene is E_MAX (ChangeSceneState()/HMainMenuSceneMng.cs]");
			return;
		}
		
		// With bPushFlag false the outgoing state stays off the history, so going back does not
		// grow the list.
		this.ChangeScene(SceneCnt, false);
	}

		
	//이전씬으로 바꿔주기
	public void PrevChangeScene()
	{
		int SceneIndex = ChangeSceneList.Count-1;
		
		if(SceneIndex < 0)
		{
			Debug.Log("Scene is NULL [BackChangeScene()/HMainMenuSceneMng.cs]");
			return;
		}
		
		// Switches to the newest history entry, then removes it; the pop also runs if
		// ChangeSceneState returned early. Example: history [A, B] while on C gives C.Exit,
		// B.Enter, and history [A].
		this.ChangeSceneState(ChangeSceneList[SceneIndex]);
		this.PopScene(ChangeSceneList[SceneIndex]);
	}
	
	//씬을 바꿈.. 리스트에서 찾아서..
	public void ChangeScene(E_J_6_RESULTSCENE eScene, bool bPushFlag = true)
	{
		State ChScene = cSceneList [(int)eScene];
		
		if(!ChScene)
		{
			return;
		}
		
		// Reselecting the current state is ignored, so it is neither exited nor re-entered.
		if(cSceneCurrent == ChScene)
		{
			return;
		}
		
		if(ChScene != null)
		{
			if(cSceneCurrent == null)
			{
				// The first state has nothing to exit and is pushed itself, so history starts as
				// [first].
				cSceneCurrent = ChScene;
				PushScene(ChScene);
				cSceneCurrent.Enter();
			}
			else
			{
				//이전씬 나가기(제거)
				cSceneCurrent.Exit();
				
				//이전씬 기억 해주기.
				ChScene.PreScene = cSceneCurrent;
				
				//씬을 스택에 넣기.
				if(bPushFlag == true)
				{
					PushScene(cSceneCurrent);	
				}
				
				
				//바뀔 씬으로 교체, 로드
				cSceneCurrent = ChScene;
				cSceneCurrent.Enter();
			}
		}
		
		
		
		
	}

	
	
	//클레스 이름을 가지고, 이늄 아이디를 추출해
	private E_J_6_RESULTSCENE GetSceneEnum(string sClassName)
	{
		switch(sClassName)
		{
		case "HResultScene":
			return E_J_6_RESULTSCENE.E_JRESULTSCENE;
			
		default:
			return E_J_6_RESULTSCENE.E_MAX;
		}
		
	}
	
	public State GetCurrentScene()
	{
		return cSceneCurrent;
	}
	
}
