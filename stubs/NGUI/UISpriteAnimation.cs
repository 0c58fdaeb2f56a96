// Stand-in for NGUI 2's UISpriteAnimation: steps its UISprite through the atlas sprites named namePrefix*.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public string namePrefix = "";
	public bool loop = true;

	UISprite mSprite;
	List<string> mSpriteNames = new List<string>();
	int mIndex = 0;
	float mDelta = 0f;
	bool mActive = true;

	// False once a non-looping run has shown its last frame, or when there are no frames.
	public bool isPlaying { get { return mActive; } }

	void Start()
	{
		RebuildSpriteList();
	}

	// Plays again from the first frame, with the frames of the current namePrefix.
	public void Reset()
	{
		mActive = true;
		mIndex = 0;
		mDelta = 0f;
		RebuildSpriteList();
		if (mSprite != null && mSpriteNames.Count > 0) mSprite.spriteName = mSpriteNames[0];
	}

	void Update()
	{
		if (!mActive) return;
		if (mSpriteNames.Count == 0)
		{
			mActive = false;
			return;
		}

		mDelta += Time.deltaTime;
		float rate = 1f / framesPerSecond;
		while (mActive && mDelta >= rate)
		{
			mDelta -= rate;
			if (++mIndex >= mSpriteNames.Count)
			{
				mIndex = 0;
				mActive = loop;
			}
		}
		if (mActive) mSprite.spriteName = mSpriteNames[mIndex];
	}

	// The atlas sprites whose names start with namePrefix, in name order.
	void RebuildSpriteList()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();
		if (mSprite == null || mSprite.atlas == null) return;
		foreach (UIAtlas.Sprite sp in mSprite.atlas.spriteList)
		{
			if (sp.name.StartsWith(namePrefix, System.StringComparison.Ordinal)) mSpriteNames.Add(sp.name);
		}
		mSpriteNames.Sort(string.CompareOrdinal);
	}
}
