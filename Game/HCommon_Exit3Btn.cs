using UnityEngine;

public class HCommon_Exit3Btn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// Closes the popup three levels above this button.
		HPrefabMng.I.DestroyPrefab(this.transform.parent.parent.parent.name);
	}
}
