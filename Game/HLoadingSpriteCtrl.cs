using UnityEngine;

/// <summary>
/// The loading spinner's frame animation: each step shows the next of its sprite frames. It steps
/// itself every frame unless bManualFrame is set, when its owner calls UpdateFrame (the scene
/// loader does, while the next scene loads).
/// </summary>
public class HLoadingSpriteCtrl : MonoBehaviour
{
	public UISprite LoadingSprite;			// the spinner's sprite
	public string[] FrameSpriteNames;		// its frames, in order
	public bool bManualFrame;

	int nFrame;

	void Update()
	{
		if (!bManualFrame)
			UpdateFrame();
	}

	public void UpdateFrame()
	{
		if (LoadingSprite == null || FrameSpriteNames == null || FrameSpriteNames.Length == 0)
			return;

		nFrame = (nFrame + 1) % FrameSpriteNames.Length;
		LoadingSprite.spriteName = FrameSpriteNames[nFrame];
	}
}
