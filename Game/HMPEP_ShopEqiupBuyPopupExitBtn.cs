using UnityEngine;

/// <summary>
/// Closes the buy popup together with its character preview.
/// </summary>
public class HMPEP_ShopEqiupBuyPopupExitBtn : MonoBehaviour {

	// Use this for initialization
	//===============================================
	void Start () {
	
	}
	
	// Update is called once per frame
	//===============================================
	void Update () {
	
	}

	// OnClick()
	//===============================================
	void OnClick()
	{
		// The preview is created apart from the popup, so it has to be destroyed by its own name.
		HPrefabMng.I.DestroyPrefab("CurShelectChar(Clone)");
		HPrefabMng.I.DestroyPrefab(transform.parent.name);
	}
}
