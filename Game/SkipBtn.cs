/*
 * Lets the local player end their own turn early. A click sends the remaining time shown by
 * PrintTime and requests the turn change.
 */
using UnityEngine;

public class SkipBtn : MonoBehaviour {

    /// <summary>
    /// Static, so one click guard is shared by every SkipBtn; Start and every OnEnable clear it.
    /// </summary>
    public static bool bClick = false;
    public BoxCollider BCollider;

	// Use this for initialization
	void Start () 
	{
        bClick = false;

        BCollider = transform.GetComponent<BoxCollider>();
        
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (TurnManager.I.GetNowTurn() != null)
        {
            if ((TurnManager.I.GetUpdateTurn()) && (FindMyObject.I.MeObject != TurnManager.I.GetNowTurn()))
            {
				
            }
        }

        else if (TurnManager.I.GetNowTurn() == null)
        {
        }

       
		if(TurnManager.I.GetUpdateTurn() == false)
		{
		}



	}
        

    void OnClick()
    {
		if ((TurnManager.I.GetNowTurn() == FindMyObject.I.MeObject) && (bClick == false))
		{
			bClick = true;				

			ServerFunction.I.SetTurnTime(PrintTime.I.PrintTimeText);

			ServerFunction.I.ChangeDealyTurn();

		}

    }

    void OnEnable()
    {
        bClick = false;
        
    }
	
}
