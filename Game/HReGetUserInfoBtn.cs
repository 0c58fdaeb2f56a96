using UnityEngine;

/// <summary>
/// [HReGetUserInfoBtn]
/// 인포요청이 실패했을때 다시 인포요청을 하는 버튼입니다.
/// </summary>
public class HReGetUserInfoBtn : MonoBehaviour 
{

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
		// Closes the failure popup first, then resends the info request that failed.
		HPrefabMng.I.DestroyMessagePopupPrefab();
		HEtcMng.I.AuthenticationRequest.SendInfo(Mng.I.MeUserInfo.UserTable.user.ToString());
	}
}
