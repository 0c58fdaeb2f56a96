using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the loading scenes, tracks the current one, and keeps a back stack in ChangeSceneList.
/// </summary>
public class HLoadingSceneMng : MonoBehaviour {

	public State					cSceneCurrent;
	public List<GameObject> ResourceList;
	
	// 현재 씬리스트
	public List<State>		cSceneList;	
	// 씬들을 기억하고 있는 리스트
	public List<State>		ChangeSceneList;

	#region Design Pattern
	static HLoadingSceneMng	m_Instance = null;
	
	public static HLoadingSceneMng I
	{
		get {
			// The manager is found lazily in the scene. The getter returns null if none exists, so
			// callers must check for it.
			if( null == m_Instance ) {
				m_Instance = GameObject.FindObjectOfType(typeof(HLoadingSceneMng)) as HLoadingSceneMng;
				if( null == m_Instance) {
					Debug.Log("Fail to get Manager Instance [HMainMenuSceneMng.cs]");
					return null;
				}				
			}
			return m_Instance;
		}
	}
	#endregion

	void Awake() {
		// Prefabs left over from the previous scene are cleared before this scene builds any.
		HPrefabMng.I.DestroyPrefabs();
	}

	void Start () {
		//자신의 씬의 엔티티 장치상자 생성.
		ResourceList 			= new List<GameObject>();
		ChangeSceneList 	= new List<State>();

		//처음 Scene을 로딩한다.
		ChangeScene(HEtcMng.I.eLoadingScene,true);
	}
	
	void Update () {
	 	if(GetCurrentScene() != null) 
			GetCurrentScene().Execute(Time.deltaTime);
	}
	
	// 씬을 넣는다
	void PushScene(State Scene)
	{
		ChangeSceneList.Add(Scene);
	}
	
	// 씬을 제거한다.
	void PopScene(State Scene)
	{
		ChangeSceneList.Remove(Scene);
	}
	
	//씬을 제거한다 첫 씬만 남김니다.
	public void BackListClearAll()
	{
		ChangeSceneList.Clear();
		// After clearing, only the first scene stays on the back stack. cSceneList must not be
		// empty.
		ChangeSceneList.Add(cSceneList[0]);
	}
	
	
	// 로딩 씬을 찾아 낸다.
	public State GetCurrentScene(E_H_4_LOADINGSCENE eSscene)
	{
		return cSceneList[(int)eSscene];
	}

	//BackScene 씬 상태를 바꿀때 쓰이는 함수 pop하지 않는다.
	public void ChangeSceneState(State ChScene){

		E_H_4_LOADINGSCENE ReChScene;
		ReChScene = GetSceneEnum(ChScene.GetClassName());

		if(ReChScene == E_H_4_LOADINGSCENE.E_MAX)
		{
			Debug.Log("eLobyScene is E_MAX (ChangeSceneState()/HMainMenuSceneMng.cs]");
			return;
		}

		ChangeScene(ReChScene,false);
	}

	//이전씬으로 이동한다.
	public void PrevChangeScene()
	{
		int nListCount = ChangeSceneList.Count -1;

		// An empty back stack gives -1 here, and the call returns without changing scene.
		if(nListCount < 0)
		{
			Debug.Log("Scene is NULL [BackChangeScene()/HMainMenuSceneMng.cs]");
			return;
		}

		//Push할 필요가 없기 때문에 Scene List에 Pop한다.
		ChangeSceneState(ChangeSceneList[nListCount]);

		// The scene is popped after the change. Because the change is made with push disabled, the
		// stack shrinks by one.
		PopScene(ChangeSceneList[nListCount]);
	}

	// 씬을 바꾼다
	//(eScene = 바꾸려는 씬/bPushFlag = Back 버튼을 클릭 했을때 Back Scene을 가지고 있을것인지?)
	public void ChangeScene(E_H_4_LOADINGSCENE eScene , bool bPushFlag = true) {

		State cScene = cSceneList[(int)eScene];	

		//바꾸려는 씬이 없을경우 또는 현재씬과 바꾸려는 씬이 같을 경우
		if(!cScene || cSceneCurrent == cScene) {
			return;
		}

		// 바꾸려는 씬이 null이 아닌경우
		if(cScene != null) {

			// On the very first change the new scene itself is pushed. Later changes push the
			// outgoing scene only when bPushFlag is true.
			if(cSceneCurrent == null) {
				cSceneCurrent = cScene;
				PushScene(cScene);
				cSceneCurrent.Enter();
			}else {
				cSceneCurrent.Exit();
				cScene.PreScene = cSceneCurrent;
				if(bPushFlag) {
					PushScene(cSceneCurrent);
				}
				cSceneCurrent = cScene;
				cSceneCurrent.Enter();
			}
		}
	}
	
	// 입력값과 매치되는 scene을 찾아서 넘겨준다.
	E_H_4_LOADINGSCENE GetSceneEnum(string sClassName)
	{		
		switch(sClassName)
		{
			case "HLoadingScene":
				return E_H_4_LOADINGSCENE.E_HLOADINGSCENE;
			default:
				// Any class name not listed returns E_MAX, which ChangeSceneState rejects.
				return E_H_4_LOADINGSCENE.E_MAX;	
		}
	}

	// 현재 엔터티를 넘긴다.
	public State GetCurrentScene()
	{
		return cSceneCurrent;
	}
}
