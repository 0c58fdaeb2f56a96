using UnityEngine;

/// <summary>
/// Adds 1 minus the ratio on each axis; with a ratio of 0.8 a scale of 1 becomes 1.2.
/// </summary>
public class JAutoRatioScale : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        Vector3 vRatio = Vector3.one - HConfigMng.I.RatioScaleVec;
        transform.localScale += vRatio;
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
