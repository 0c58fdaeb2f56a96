/*
 * Receives battle responses for the AI battle ready screen; only the two error handlers and the
 * support success handler do anything.
 */
using UnityEngine;

/// <summary>
/// [HBR1_BattleReadStartBtn]
/// AI 대전 요청 시작버튼
/// </summary>
public class HBR1_BattleReadStartBtn : MonoBehaviour 
{
	public	bool	bLoopFlag;
	int				RequestUserCnt;

	// Use this for initialization
	void Start() 
	{

	}
	
	// Update is called once per frame
	void Update() 
	{
		
	}

	void OnClick()
	{
	}

	void OnBattleGameAISuccess()
	{
	}
	
	void OnBattleGameAIFail()
	{
	}
	
	void OnBattleGameAIError()
	{
		// Both error handlers show the same two-button popup, whose actions are HMsgPopupCancelBtn
		// and HGotoFirstScene.
		HPrefabMng.I.CreateMessagePopupPrefab(new Vector3(0.0f, 0.0f, -1.0f), 1, 41, false, E_H_POPUPWINDOWTYPE.E_OK_CALCEL, "HMsgPopupCancelBtn", "HGotoFirstScene");
	}
	
	void OnBattleGameSupportSuccess()
	{
		// A successful support response moves the lobby to the second battle ready scene.
		HMainMenuSceneMng.I.ChangeScene(E_H_3_LOBBYSCENE.E_HBATTLEREADY2SCENE, true);
	}
	
	void OnBattleGameSupportFail()
	{
	}
	
	void OnBattleGameSupportError()
	{
		HPrefabMng.I.CreateMessagePopupPrefab(new Vector3(0.0f, 0.0f, -1.0f), 1, 41, false, E_H_POPUPWINDOWTYPE.E_OK_CALCEL, "HMsgPopupCancelBtn", "HGotoFirstScene");
	}
}
