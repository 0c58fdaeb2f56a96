/*
 * Component for a set-equip button, receiving Unity's Start, Update and OnClick messages.
 */
using UnityEngine;

public class HMSE_SetEquipBtn : MonoBehaviour
{

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	void OnClick()
	{
	}
}
