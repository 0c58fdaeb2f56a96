using UnityEngine;

public class J_OptionExitBtn : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    private void OnClick()
    {
        // The name must match the clone name Unity gives the instantiated options prefab.
        HPrefabMng.I.DestroyPrefab("J_OptionInfo(Clone)");
    }
}
