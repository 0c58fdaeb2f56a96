/*
 * Plays this object's animation while the character four parents up has the turn, matched by name.
 * It stops the animation otherwise, and while turns are paused.
 */
using UnityEngine;

public class TurnAnimationPlay : MonoBehaviour {
	
	private Animation Ani;

	// Use this for initialization
	void Start () {

		Ani = GetComponent<Animation>();

		Ani.Stop();
	}
	
	// Update is called once per frame
	
	void Update () 
	{

		if(TurnManager.I.GetUpdateTurn() == false)
		{
			Ani.Stop();
		}
		else if( (TurnManager.I.GetNowTurn() != null) && (TurnManager.I.GetUpdateTurn()) )
		{
			if( (TurnManager.I.GetNowTurn().name == transform.parent.parent.parent.parent.name) )
			{
				// Plays only when stopped, so the running animation is not restarted every frame.
				if(Ani.isPlaying == false)
				{
					Ani.Play();
				}
			}
			else if( (TurnManager.I.GetNowTurn().name != transform.parent.parent.parent.parent.name) )
			{
				if(Ani.isPlaying == true)
				{
					Ani.Stop();
				}
			}
		}

		
		
	}
}
