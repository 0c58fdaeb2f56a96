using UnityEngine;

/// <summary>
/// Tab button whose click does nothing.
/// </summary>
public class HME_EquipEquipOffTabBtn : MonoBehaviour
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
