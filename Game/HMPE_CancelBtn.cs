using UnityEngine;

/// <summary>
/// Closes the enchant popup and its material list together, so neither is left open alone.
/// </summary>
public class HMPE_CancelBtn : MonoBehaviour {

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
		// Both are found by clone name, so renaming a prefab breaks this.
		HPrefabMng.I.DestroyPrefab("HMPER_MyRoomEnchantPopup(Clone)");
		HPrefabMng.I.DestroyPrefab("HMPER_StuffScrollView(Clone)");
	}
}
