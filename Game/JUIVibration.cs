/*
 * Holds the element at a fixed offset from its starting local position every frame, with MoveX and
 * MoveY negated when the matching Decrease flag is set. PlayVibration restarts the shake
 * animation.
 */
using UnityEngine;

public class JUIVibration : MonoBehaviour 
{
	public bool  DecreaseY;
	public float MoveY;

	public bool  DecreaseX;
	public float MoveX;

	private Vector3 OriginalPos;
	private Vector3 CurPos;

	private Animation Ani;

	// Use this for initialization
	void Start () 
	{
		Ani = GetComponent<Animation>();

		OriginalPos = transform.localPosition;
		CurPos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each axis is recomputed from OriginalPos rather than accumulated, e.g. x 10, MoveX 3 and
		// DecreaseX true give 7.
		CurPos = transform.localPosition;

		if(DecreaseX == false)
		{
			CurPos.x = OriginalPos.x + MoveX;
		}
		else if(DecreaseX == true)
		{
			CurPos.x = OriginalPos.x + MoveX * -1;
		}

		if(DecreaseY == false)
		{
			CurPos.y = OriginalPos.y + MoveY;
		}
		else if(DecreaseY == true)
		{
			CurPos.y = OriginalPos.y + MoveY * -1;
		}

		transform.localPosition = CurPos;
	}

	public void PlayVibration()
	{
		// Stopping first makes a repeat call restart the animation from its beginning.
		if(Ani.isPlaying)
		{
			Ani.Stop();
		}
		
		Ani.Play("JUIVibrationAni");
	}
}
