using UnityEngine;

public class DRankUpOkBtn : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnClick()
	{
		// Disabling the collider blocks repeated clicks from starting the scene load more than
		// once.
		GetComponent<BoxCollider>().enabled = false;
        HEtcMng.I.LoadLevelAsync("7_Adventure");	
	}
}
