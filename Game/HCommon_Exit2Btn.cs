using UnityEngine;

public class HCommon_Exit2Btn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// Destroys the grandparent, then the great-grandparent; this needs at least three
		// ancestors.
		HPrefabMng.I.DestroyPrefab(this.transform.parent.parent.name);
		HPrefabMng.I.DestroyPrefab(this.transform.parent.parent.parent.name);
	}
}
