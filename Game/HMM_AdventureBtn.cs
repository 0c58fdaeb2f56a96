using UnityEngine;

public class HMM_AdventureBtn : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}
	
	
	////////////////////////////////////////////////////////////////////////////////////////////
	// call back function
	////////////////////////////////////////////////////////////////////////////////////////////
	private void OnClick()
	{
		// The mode and network flag are set before loading so the adventure scene starts with
		// them.
		Mng.I.MeUserInfo.GameMode = E_J_GAMEMODE.E_J_GAMEMODE_ADVENTURE;
		// Adventure mode runs with the network turned off.
		ServerFunction.I.UseNetwork = false;

		HEtcMng.I.LoadLevelAsync("7_Adventure");
	}
}
