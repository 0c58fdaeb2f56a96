using UnityEngine;

/// <summary>
/// Button that returns to the Facebook login scene.
/// </summary>
public class HGotoFacebookLoginScene : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}
	
	
	////////////////////////////////////////////////////////////////////////////////////////////
	/// callback function
	////////////////////////////////////////////////////////////////////////////////////////////
	private void OnClick()
	{
		// Loads asynchronously so the current scene keeps running until the new one is ready.
		HEtcMng.I.LoadLevelAsync("1_FacebookLogin");
	}
	
}
