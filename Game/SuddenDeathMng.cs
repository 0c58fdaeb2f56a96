using UnityEngine;

/// <summary>
/// Holds the sudden-death flag and life value read by SuddenDeathApply.
/// </summary>
public class SuddenDeathMng : MonoBehaviour {

	public bool SuddenDeath;

	public int Life;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	
}
