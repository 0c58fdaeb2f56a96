using UnityEngine;

/// <summary>
/// Sets the scale to the D ratio in Awake so it is in place before Start code reads it.
/// </summary>
public class DAutoRatioScale : MonoBehaviour {

	// Use this for initialization
	void Awake () 
    {
        transform.localScale = HConfigMng.I.DRatioScaleVec;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
