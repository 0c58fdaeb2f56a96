// Stand-in for NGUI 2's UISprite: holds its sprite name and fill amount; nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
	public UIAtlas atlas;

	string mSpriteName = "";
	float mFillAmount = 1f;

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = value; }
	}

	// The atlas record of the current sprite name. Without an atlas entry the record has the
	// sprite's present size (its local scale, as a pixel-perfect widget has).
	public UIAtlas.Sprite GetAtlasSprite()
	{
		UIAtlas.Sprite sp = (atlas != null) ? atlas.GetSprite(mSpriteName) : null;
		if (sp != null) return sp;
		sp = new UIAtlas.Sprite();
		sp.name = mSpriteName;
		sp.outer = new Rect(0f, 0f, transform.localScale.x, transform.localScale.y);
		return sp;
	}
}
