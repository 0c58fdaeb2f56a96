/*
 * Closes the mission popup by destroying its clone when clicked.
 */
using UnityEngine;

public class HMP_ExitBtn : MonoBehaviour
{

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	void OnClick()
	{
		HPrefabMng.I.DestroyPrefab ( "J_MissionPopup(Clone)" );
	}
}
