/*
 * Cancels the exit dialog: the camera follows the current turn again, time scale returns to 1, BGM
 * goes back to full volume, and the dialog's grandparent is destroyed by name.
 */
using UnityEngine;

public class JGameExitCancelBtn : MonoBehaviour 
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
		CCameraManager.I.OutRoom = true;
		Camera.mainCamera.transform.GetComponent<CCameraTarget>().enabled = true;
		CCameraTarget.TargetGame = TurnManager.I.GetNowTurn();

		if(Time.timeScale != 1)
         	Time.timeScale = 1;

		GameSoundManager.BGM.GetComponent<AudioSource>().volume = 1;

		HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
	}
}
