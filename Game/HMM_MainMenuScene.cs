/*
 * Holds a reference to the select-character offset object for the main menu scene. Start and
 * Update do nothing.
 */
using UnityEngine;

public class HMM_MainMenuScene : MonoBehaviour {

    public GameObject HMM_SelectCharacterOffset;

	void Start () 
    {

	}
	void Update () 
    {

	}
}
