using UnityEngine;

/// <summary>
/// Holds the popup animation so tab buttons can turn it off.
/// </summary>
public class HMPD_TabDailyMissionScrollView : MonoBehaviour {

	public Animation PopupAniCtrl;

	// Use this for initialization
	//===============================================
	void Start () {
	
	}
	
	// Update is called once per frame
	//===============================================
	void Update () {
	
	}
}
