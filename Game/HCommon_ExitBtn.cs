using UnityEngine;

public class HCommon_ExitBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// Closes the popup two levels above this button.
		HPrefabMng.I.DestroyPrefab(this.transform.parent.parent.name);
	}
}
