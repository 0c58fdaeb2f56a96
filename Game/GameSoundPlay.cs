using UnityEngine;

public class GameSoundPlay : MonoBehaviour {
    public E_SOUND_GAME PlaySound;
	// Use this for initialization
	void Start () {
        // Needs GameSoundManager.Start to have filled soundGame already.
        GameSoundManager.PlaySound(PlaySound);
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
