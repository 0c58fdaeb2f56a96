using UnityEngine;

/// <summary>
/// [SNickValidOkBtn]
/// 이미 등록된 닉이면 팝업창에 확인버튼이 창을 끄고 완료버튼 Flag값을 바꾼다. 
/// </summary>
public class SNickValidOkBtn : MonoBehaviour 
{
	GameObject compleateBtn;

	// Use this for initialization
	void Start() 
	{
		compleateBtn = GameObject.Find("HCompletBtnIn4");
	}

	// Update is called once per frame
	void Update() 
	{
	}

	void OnClick()
	{
		// If HCompletBtnIn4 was not found at Start, a click does nothing and the popup stays open.
		if(null != compleateBtn)
		{
			Debug.Log("Entered nickname is not valid");
			compleateBtn.GetComponent<HCompletBtnIn4>().bHComPleBtnFlag = false;
			// The popup root is three parents up and is destroyed by name.
			HPrefabMng.I.DestroyPrefab(transform.parent.parent.parent.name);
		}
	}
}
