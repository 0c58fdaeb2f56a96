using UnityEngine;

/// <summary>
/// [AP_ConfirmBtn]
/// 출석체크 팝업창에 확인버튼입니다.
/// </summary>
public class AP_ConfirmBtn : MonoBehaviour 
{
	JUrlViewBannerMng	BannerMngSc;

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
		// The cast requires the current scene to be an HMainMenuScene. Any other scene throws
		// InvalidCastException.
		HMainMenuScene sc = (HMainMenuScene)HMainMenuSceneMng.I.GetCurrentScene();
		sc.DestroyList();

		// Closes this popup (two parents up) and the stamp popup, found by its clone name.
		HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
		HPrefabMng.I.DestroyPrefab("HA_AttendanceStampPopup(Clone)");
	}
}
