/*
 * Shows the remaining turn seconds and passes the turn when they run out. Remaining time is turn
 * length minus elapsed time, read from PhotonTimer when networked or from JGameTimer offline. Once
 * it falls below zero it is clamped to 0. Then, if the turn is the local player's, or an AI turn
 * on the master, the time is sent and ChangeDealyTurn is called. SkipBtn reads PrintTimeText
 * through the singleton I.
 */
using UnityEngine;


public class PrintTime : MonoBehaviour {

	UILabel TimeNumber;

    public float TurnTime;
	
	public float PrintTimeText;

    public bool TurnOver;
    
    Vector3 originPosition;
	Vector3 Pos;

	private static PrintTime m_Instance = null;

	public static PrintTime I
	{

		
		get
		{
			if(null == m_Instance)
			{
				m_Instance = FindObjectOfType(typeof(PrintTime)) as PrintTime;
				if(null == m_Instance)
				{
					
				}
			}
			// Returns null when no PrintTime is in the scene.
			return m_Instance;
		}
	}

	// Use this for initialization
	void Start () 
	{
		
		Pos = this.transform.localPosition;

		originPosition = this.transform.localPosition;

		TimeNumber = transform.gameObject.GetComponent<UILabel> ();

        TurnOver = false;

        if (Mng.I.MeUserInfo.nMaster == 1)
        {
            // Only the master sends the initial turn length, which at this point is still the
            // inspector value of PrintTimeText.
            ServerFunction.I.SetTurnTime(I.PrintTimeText);
        } 

	}
	
	// Update is called once per frame
	void Update () 
	{

        if (ServerFunction.I.UseNetwork)
        {
            // Shows the previous frame's value truncated toward zero, so 4.7 seconds reads "4".
            TimeNumber.text = ((int)PrintTimeText).ToString();

            if (!PhotonTimer.GetTurnTimeStop())
            {
                TurnTime = (float)PhotonTimer.turntime;
                // Example: a 30 second turn with 12.4 seconds elapsed leaves 17.6.
                PrintTimeText = (float)PhotonTimer.gameturnseconds - (float)PhotonTimer.turntime;

                // TurnOver is cleared only while time remains, so the turn is passed once per
                // countdown.
                if (PrintTimeText >= 0)
                    TurnOver = false;

				if ((PrintTimeText < 0) && (!TurnOver))
                {
                    PrintTimeText = 0;
                    TurnOver = true;

                    if ((TurnManager.I.GetNowTurn() == FindMyObject.I.MeObject) ||
						((PhotonNetwork.isMasterClient)&&(TurnManager.I.GetNowTurn().GetComponent<UserInfo>().eWho == E_WHO.E_AI)))
					{
						ServerFunction.I.SetTurnTime(I.PrintTimeText);
                        ServerFunction.I.ChangeDealyTurn();
                        TurnOver = true;
                    }
                }
            }
        }

        else if (!ServerFunction.I.UseNetwork)
        {
            TimeNumber.text = ((int)PrintTimeText).ToString();

            if (!JGameTimer.I.GetTurnTimeStop())
            {
                TurnTime = JGameTimer.I.turntime;
                PrintTimeText = JGameTimer.I.gameturnseconds - JGameTimer.I.turntime;

                // Unlike the network branch, this clears TurnOver every frame, so the expiry block
                // runs on each frame the timer runs with negative time.
                TurnOver = false;

                if ((PrintTimeText < 0) && (!TurnOver))
                {
                    PrintTimeText = 0;
                    TurnOver = true;

                    if ((TurnManager.I.GetNowTurn() == FindMyObject.I.MeObject) ||
						((ServerFunction.I.GetMasterControl())&&(TurnManager.I.GetNowTurn().GetComponent<UserInfo>().eWho == E_WHO.E_AI)))
					{
						ServerFunction.I.ChangeDealyTurn();
						ServerFunction.I.SetTurnTime(I.PrintTimeText);
						TurnOver = true;
                    }
                }
            }
        }
	}
}
