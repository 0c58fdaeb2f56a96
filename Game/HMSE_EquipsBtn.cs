/*
 * Component for an equipment button, receiving Unity's Start, Update and OnClick messages.
 */
using UnityEngine;

public class HMSE_EquipsBtn : MonoBehaviour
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
