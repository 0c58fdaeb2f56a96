using UnityEngine;
using System.Collections.Generic;

public class HGameSceneMng : MonoBehaviour
{
    private static HGameSceneMng m_Instance = null;
    /// <summary>
    /// Finds the instance in the scene on first use and caches it. Returns null when none exists,
    /// so callers must check.
    /// </summary>
    public static HGameSceneMng I
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = FindObjectOfType(typeof(HGameSceneMng)) as HGameSceneMng;

                if (null == m_Instance)
                {
                    Debug.Log("Fail to get Manager Instance [HMainMenuSceneMng.cs]");
                    return null;
                }
            }

            return m_Instance;
        }
    }

    void Awake()
    {                
        HPrefabMng.I.DestroyPrefabs();
    }
    // Use this for initialization
    void Start ()
    {
        ResourceList = new List<GameObject>();
        ChangeSceneList = new List<State>();
        
        // Uses the default push, so the first scene becomes the bottom entry of the back list.
        ChangeScene(HEtcMng.I.eGameScene);
    }

    // Update is called once per frame
    void Update()
    {
        // Business Process
        if (null != GetCurrentScene())
        {
            GetCurrentScene().Execute(Time.deltaTime);
        }
    }

    void PushScene(State Scene)
    {
        ChangeSceneList.Add(Scene);
    }

    void PopScene(State Scene)
    {
        ChangeSceneList.RemoveAt(ChangeSceneList.LastIndexOf(Scene));
    }

    /// <summary>
    /// Leaves cSceneList[0] as the only back entry, so cSceneList must not be empty.
    /// </summary>
    public void BackListClearAll()
    {
        ChangeSceneList.Clear();

        ChangeSceneList.Add(cSceneList[0]);
    }

    public State GetCurrentScene(E_J_5_GAMESCENE eSscene)
    {
        return cSceneList[(int)eSscene];
    }

    public void ChangeSceneState(State ChScene)
    {
        // Only "HGameScene" maps to a scene. Any other class name gives E_MAX and the change is
        // skipped.
        E_J_5_GAMESCENE eLobyScene = GetSceneEnum(ChScene.GetClassName());
        if (eLobyScene == E_J_5_GAMESCENE.E_MAX)
        {
            Debug.Log("eLobyScene is E_MAX (ChangeSceneState()/HMainMenuSceneMng.cs]");
            return;
        }        
        // 뒤로가기 버튼을 위한 Scene 변경 과정
        ChangeScene(eLobyScene, false);
    }

    // 뒤로가기
    public void PrevChangeScene()
    {
        // The last entry of ChangeSceneList is the top of the back stack. An empty list only logs.
        int nCnt = ChangeSceneList.Count - 1;
        if (nCnt < 0 )
        {
            //stack State가 없을때            
            Debug.Log("Scene is NULL [BackChangeScene()/HMainMenuSceneMng.cs]");
            return;
        }

        // 기능 시작
        ChangeSceneState(ChangeSceneList[nCnt]);

        PopScene(ChangeSceneList[nCnt]);       
    }

    // Scene 변경
    public void ChangeScene(E_J_5_GAMESCENE eScene, bool bPushFlag = true)
    {
        State NextScene = cSceneList[(int)eScene];
        
        if (NextScene == false)
            return;

        // Choosing the current scene again does nothing, so Exit and Enter are not called twice.
        if (cSceneCurrent == NextScene)
        {
            // 같은 Scene일 경우
            return;
        }

        // 스택에 Push 했고 NULL이 아니라면
        if (NextScene != null)
        {
            // Scene 바꾸기 전
            if (cSceneCurrent == null)
            {
                // 현재 씬이 없을 경우 
                // 해당 씬을 현재 씬으로 등록 후 Enter 함수 호출
                // 현재씬을 널로 초기화 해둬야 함. 그래야 위에 if문만 걸리기 때문에
                // 자꾸만 위 if문 지나서 내려오게됨.

                // 현재 대기하고 있는 씬
                cSceneCurrent = NextScene;

                // Stack에 쌓기
                PushScene(NextScene);

                // 초기화 함수 불러준다
                cSceneCurrent.Enter();
            }
            // 처음이 아닐 경우
            else
            {
                // 현재 씬의 Exit 함수 불러준다
                // 이전 씬을 변환 시 무조건 Exit로 가기 때문에
                // Exit안에서 처리해줘야 하는게 있다면 이곳에서 해준다.
                cSceneCurrent.Exit();

                // 예전 Scene Back으로 돌아가기 위해 Stack에 넣어준다.
                NextScene.PreScene = cSceneCurrent;

                // Back navigation passes false here. Otherwise the scene being left would be
                // pushed again, and back would bounce between two scenes.
                if (bPushFlag == true)
                {
                    //1. 현재 씬을 뒤로가기로 사용하기 위해 스택에 넣어준다                
                    PushScene(cSceneCurrent);
                }                
               
                //2. 다음 씬으로 변경
                cSceneCurrent = NextScene;

                //3. 다음 씬의 Enter 호출
                cSceneCurrent.Enter();
            }
        }        
    }

    // Scene 이름 얻기
    E_J_5_GAMESCENE GetSceneEnum(string sClassName)
    {
        switch (sClassName)
        {
            case "HGameScene":
                return E_J_5_GAMESCENE.E_JGAMESCENE;

            default:
                return E_J_5_GAMESCENE.E_MAX;
        }
    }    

    public State GetCurrentScene()
    {
        return cSceneCurrent;
    }

    //################################
    //Data
    //################################  
    [HideInInspector]
    public State cSceneCurrent;           // 현재 게임의 State

    public List<GameObject> ResourceList;           // 리스트에 담긴 것들을 Clean() 시켜주며,    
                                                    // Destroy()시킨다. 
    public List<State> cSceneList;                  // Scene 리스트
    /// <summary>
    /// Back stack. The last element is the next target of PrevChangeScene.
    /// </summary>
    public List<State> ChangeSceneList;

    static Dictionary<string, int> fn;
}
