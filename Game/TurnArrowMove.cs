/*
 * Raises the turn arrow by CurY above its starting local height while its character, four parents
 * up, has the turn. Otherwise it zeroes CurY and snaps the arrow back.
 */
using UnityEngine;

public class TurnArrowMove : MonoBehaviour {
	
	public float MinY;

	public float CurY;

	private Vector3 curVec3;

	// Use this for initialization
	void Start () 
	{
		CurY = 0f;
		MinY = transform.localPosition.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		curVec3 = transform.localPosition;

		if(TurnManager.I.GetUpdateTurn() == false)
		{
			CurY = 0f;
			curVec3.y = MinY;
			transform.localPosition = curVec3;
		}
		else if( (TurnManager.I.GetNowTurn() != null) && (TurnManager.I.GetUpdateTurn()) )
		{
			// Example: MinY 1.2 and CurY 0.3 place the arrow at 1.5.
			curVec3.y = CurY + MinY;
			transform.localPosition = curVec3;

			if( (TurnManager.I.GetNowTurn().name != transform.parent.parent.parent.parent.name) )
			{
				CurY = 0f;
				curVec3.y = MinY;
				transform.localPosition = curVec3;
			}
		}
		
	}
}
