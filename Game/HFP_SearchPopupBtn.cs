using UnityEngine;

/// <summary>
/// Button whose click does nothing.
/// </summary>
public class HFP_SearchPopupBtn : MonoBehaviour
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
	}
	
	
}
