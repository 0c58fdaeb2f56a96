/*
 * Plays a one-shot match effect on the first child: each enable picks the normal, super or wave
 * sprite set from PangEffectIdx, resets and starts the sprite animation, and Update disables the
 * component when it ends, which hides the sprite again.
 */
using UnityEngine;

public class DPangEffect : MonoBehaviour 
{
    UISpriteAnimation pAnimation;
    UISprite pSprite;

    bool bIsAnimation;

    public int PangEffectIdx;

    void OnEnable()
    {
        // Only 0 and 1 are checked; any other value falls through to the wave set.
        if (PangEffectIdx == 0)
        {
            pAnimation.namePrefix = "NormalPang";
            pSprite.spriteName = "NormalPang0";
        }
        else if (PangEffectIdx == 1)
        {
            pAnimation.namePrefix = "SuperPang";
            pSprite.spriteName = "SuperPang0";
        }
        else
        {
            pAnimation.namePrefix = "WavePang";
            pSprite.spriteName = "WavePang0";
        }

        pSprite.enabled = true;

        // Reset restarts the frame sequence so a reused effect plays from its first frame.
        pAnimation.Reset();
        
        pAnimation.enabled = true;
    }

    void OnDisable()
    {
        pSprite.enabled = false;
        pAnimation.enabled = false;
    }

    void Awake()
    {
        pSprite = transform.GetChild(0).GetComponent<UISprite>();
        pAnimation = transform.GetChild(0).GetComponent<UISpriteAnimation>();

        // Awake runs before the first OnEnable, so the first showing uses the normal set.
        PangEffectIdx = 0;
    }

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	    if (!pAnimation.isPlaying)
        {
            enabled = false;
        }
	}
}
