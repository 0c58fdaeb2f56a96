/*
 * Applies a sudden-death phase for as long as this object exists. Start stops the turn timer. If
 * SuddenDeathMng on "Director" reports sudden death, Start flags the local character and frees the
 * camera; on the master it also flags every AI player and starts the meteor spawners. OnDestroy
 * restarts turn timing, restores the local character's flags and the camera's room setting, and
 * asks TurnManager to change turn when turns are running.
 */
using UnityEngine;

public class SuddenDeathApply : MonoBehaviour {
	
	public int PhaseCnt;

	bool SuddenActive;
	int SuddenLife;

	// Use this for initialization
	void Start () 
	{
        ServerFunction.I.SetTurnTimeStop(true);
		CCameraManager.I.OutRoom = false;

		SuddenActive = GameObject.Find("Director").GetComponent<SuddenDeathMng>().SuddenDeath;
		SuddenLife = GameObject.Find("Director").GetComponent<SuddenDeathMng>().Life;
		
		if(SuddenActive == true)
        {
			FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bSuddenApply = true;
			FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bAimAble = false;

            if (ServerFunction.I.GetMasterControl())
            {
                if (CAIPlayerManager.I.GetExistAIPlayer())
                {
                    for (int i = 0; i < CAIPlayerManager.I.GetAIPlayerCount(); i++)
                    {
                        CAIPlayerManager.I.GetAIPlayer(i).GetComponentInChildren<CMotionMng>().bSuddenApply = true;
                    }
                }

                CreateMeteor();
            }

			CCameraManager.I.SetFree(true);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void OnDestroy()
	{
		ServerFunction.I.TurnTime();

		CCameraManager.I.OutRoom = true;
		
		FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bSuddenApply = false;
		FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bAimAble = true;

		if(TurnManager.I.GetUpdateTurn() == true)
		{
            TurnManager.I.WaitChangeTurn();
		}
	}
	
	public void CreateMeteor()
	{
		GameObject TempPos = GameObject.Find("MeteorPos");
		
		// Every child of "MeteorPos" needs a CMeteorMissileCreate, because each one is enabled
		// without a check.
		for(int i=0; i<TempPos.transform.childCount; i++)
		{
			TempPos.transform.GetChild(i).GetComponent<CMeteorMissileCreate>().enabled =  true;

		}
			
	}
			
}
