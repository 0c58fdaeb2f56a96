/*
 * Handles the monster death event: while playing it may add a treasure box (capped at six) and
 * logs the kill time, then in any state removes the enemy and queues a new monster after 0.3
 * seconds.
 */
using UnityEngine;

public class DAnimationCtrlEvent : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    void MonsterDieEvent()
    {
        if (DObjectCtrlMng.I.eGameState == E_D_GAMESTATE.E_D_GAMESTATE_GAMEING)
        {
            // The integer roll is 0 to 99, so a percentage of 30 passes on 31 of the 100 values.
            if (Random.Range(0, 100) <= DTakeItem.nTreasureBoxPercentage)
            {
                DAdvSceneMng.I.TreasureBoxCount++;

                if (DAdvSceneMng.I.TreasureBoxCount >= 6)
                {
                    DAdvSceneMng.I.TreasureBoxCount = 6;
                }
            }

            DGameTimer.I.SetMonsterKillTime();
        }

        HPrefabMng.I.DestroyPrefab("EnermyChar(Clone)");

        DAdvSceneMng.I.Invoke("CreateMonster", 0.3f);
    }
}
