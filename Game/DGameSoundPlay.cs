using UnityEngine;

public class DGameSoundPlay : MonoBehaviour 
{
    public E_D_SOUND_GAME PlaySound;

	// Use this for initialization
	void Start () 
    {
        // Plays the chosen sound once, when the object is created.
        DGameSoundManager.PlaySound(PlaySound);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
