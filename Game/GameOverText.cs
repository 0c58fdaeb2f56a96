/*
 * Clears the camera manager's OutRoom flag when the game-over text starts.
 */
using UnityEngine;

public class GameOverText : MonoBehaviour 
{
	void Start () 
	{		     
        CCameraManager.I.OutRoom = false;
	}
	void Update () {
        
	}
}
