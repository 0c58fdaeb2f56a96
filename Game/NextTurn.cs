/*
 * Ends a turn when this object is destroyed in the 5_Game scene, and only in rooms with the
 * 15-second turn time. Without a ShotGame, the destruction freezes the turn timer and asks
 * TurnManager for a delayed next turn. With a ShotGame whose turn it is, each destruction lowers
 * its MissileLiveCnt. The one that reaches zero freezes the timer and calls
 * ServerFunction.ChangeDealyTurn, either for the local player or for an AI on the master. The
 * UseNetwork flag decides between PhotonTimer and JGameTimer.
 */
using UnityEngine;

public class NextTurn : MonoBehaviour
{
    public GameObject ShotGame;
    public bool TurnChange = true;
    /// <summary>
    /// When true, neither branch starts a turn change for this destruction.
    /// </summary>
    public bool CreateCoin = false;

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {       
	}
    void OnDestroy()
    {
        if (Application.loadedLevelName == "5_Game"
                && (int)Mng.I.MeUserInfo.cRoomInfo.eTurnTime == (int)E_TT.E_15SECOND)
        {
            if (TurnChange && (ShotGame == null) && CreateCoin == false)
            {                
               
                if (ServerFunction.I.UseNetwork)
                {
                    PhotonTimer.SetTurnTimeStop(true);
                }
                else if (!ServerFunction.I.UseNetwork)
                {
                    JGameTimer.I.SetTurnTimeStop(true);
                }
                TurnManager.I.ChangeDealyNextTurn();                
            }
             

            if (TurnChange && (ShotGame != null))
            {
                if (TurnManager.I.GetNowTurn() == ShotGame
                    && ShotGame == FindMyObject.I.MeObject)
                {
                    // If MissileLiveCnt is 3, the first two destructions only lower it; the third
                    // reaches 0 and changes the turn unless CreateCoin is set.
                    ShotGame.GetComponentInChildren<CMotionMng>().MissileLiveCnt--;

                    if (ShotGame.GetComponentInChildren<CMotionMng>().MissileLiveCnt == 0)
                    {
                        if (!CreateCoin)
                        {
                            if(ServerFunction.I.UseNetwork)
                            {
                                PhotonTimer.SetTurnTimeStop(true);
                            }
                            else if (!ServerFunction.I.UseNetwork)
                            {
                                JGameTimer.I.SetTurnTimeStop(true);
                            }
                            ServerFunction.I.ChangeDealyTurn();
                        }
                    }
                }
                else if (TurnManager.I.GetNowTurn() == ShotGame
                         && CAIPlayerManager.I.GetExistAIPlayer(ShotGame.name)
                         && ServerFunction.I.GetMasterControl())
                {
                    // AI shots are counted only on the client with master control, so a single
                    // client drives the AI's turn change.
                    ShotGame.GetComponentInChildren<CMotionMng>().MissileLiveCnt--;
                    if (ShotGame.GetComponentInChildren<CMotionMng>().MissileLiveCnt == 0 && !CreateCoin)
                    {
                        if (ServerFunction.I.UseNetwork)
                        {
                            PhotonTimer.SetTurnTimeStop(true);
                        }
                        else if (!ServerFunction.I.UseNetwork)
                        {
                            JGameTimer.I.SetTurnTimeStop(true);
                        }
                        ServerFunction.I.ChangeDealyTurn();
                    }

                }
            }            
        }
    }
}
