using UnityEngine;
using GameCommon;

/// <summary>
/// Closes the popup two levels up, so the button must sit at that depth.
/// </summary>
public class HMPER_ConfirmBtn : MonoBehaviour {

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
		HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
	}
}
