/*
 * Shows turn indicators for the character three parents up. Arrow marks whose turn it is on every
 * character. Circle and TouchText appear only on the local player's character during its turn and
 * follow cMng.bAimAble. All three are hidden while turns are not updating.
 */
using UnityEngine;

public class MyTurnUI : MonoBehaviour {

	public UISprite Arrow;		
	public UISprite Circle;		
	public UISprite TouchText;	
	
	public CMotionMng cMng;

	// Use this for initialization
	void Start () 
	{
		// The CMotionMng under that same ancestor supplies bAimAble for Circle and TouchText.
		cMng = transform.parent.parent.parent.GetComponentInChildren<CMotionMng>();
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(TurnManager.I.GetUpdateTurn() == false)
		{
			Arrow.enabled = false;
			Circle.enabled = false;
			TouchText.enabled = false;
		}
		else if( (TurnManager.I.GetNowTurn() != null) && (TurnManager.I.GetUpdateTurn()) )
		{
			if( (TurnManager.I.GetNowTurn().name == transform.parent.parent.parent.name) )
			{
				if(Arrow.enabled == false)
				{
					Arrow.enabled = true;
				}
			}
			else if( (TurnManager.I.GetNowTurn().name != transform.parent.parent.parent.name) )
			{
				if(Arrow.enabled == true)
				{
					Arrow.enabled = false;
				}
			}
			
			if(transform.parent.parent.parent.name == FindMyObject.I.MeObject.name)
			{
				if(TurnManager.I.GetNowTurn().name == transform.parent.parent.parent.name)
				{
					Circle.enabled = cMng.bAimAble;
					TouchText.enabled = cMng.bAimAble;
				}

				if( (TurnManager.I.GetNowTurn().name != transform.parent.parent.parent.name) && (Circle.enabled == true) && (TouchText.enabled == true) )
				{
					Circle.enabled = false;
					TouchText.enabled = false;
				}
			}
		}
		
	}
}
