using UnityEngine;

/// <summary>
/// Set purchase button; clicking it does nothing.
/// </summary>
public class HMPEP_SetPurchaseBtn : MonoBehaviour {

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
	}
}
