using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays a character's sprite motions ("stand", "walk", "aim", "shot", "hit", "jumpup", ...), each
/// set up as a CSetSprite in the inspector, and faces the sprite left or right.
/// </summary>
public class CSpriteControl : MonoBehaviour
{
	public List<CSetSprite> SpriteList = new List<CSetSprite>();	// one entry per motion

	CSetSprite cCurSprite;		// the motion playing, null when none
	float fPlayTime;
	int nLoopLeft;
	bool bMirror;

	/// <summary>
	/// True faces the sprite the other way (its x scale turned negative).
	/// </summary>
	public bool Mirror
	{
		get { return bMirror; }
		set
		{
			bMirror = value;
			Vector3 Scale = transform.localScale;
			Scale.x = bMirror ? -Mathf.Abs(Scale.x) : Mathf.Abs(Scale.x);
			transform.localScale = Scale;
		}
	}

	void Update()
	{
		if (cCurSprite == null)
			return;

		fPlayTime += Time.deltaTime;
		if (fPlayTime < cCurSprite.Time)
			return;

		// End of one pass: Loop -1 repeats for ever, otherwise it is the number of passes left.
		fPlayTime -= cCurSprite.Time;
		if (nLoopLeft > 0)
			nLoopLeft--;
		else if (nLoopLeft == 0)
			cCurSprite = null;
	}

	/// <summary>
	/// Starts the motion of that name from its beginning; an unknown name stops the one playing.
	/// </summary>
	public void PlayAnimation(string sMotion)
	{
		cCurSprite = SpriteList.Find(Sprite => Sprite.Motion == sMotion);
		fPlayTime = 0f;
		if (cCurSprite != null)
			nLoopLeft = cCurSprite.Loop;
	}

	public bool IsPlayingAnimation()
	{
		return cCurSprite != null;
	}
}
