/*
 * Plays game sounds and background music by switching GameObjects off and on. Awake stores the
 * scene object named SoundBGM and every child of this object in static fields. The static calls
 * therefore work only after an instance has woken, and they act on whatever the last Awake stored.
 */
using UnityEngine;

public class DGameSoundManager : MonoBehaviour 
{
    public static GameObject[] soundGame;
    public static GameObject BGM = null;

	// Use this for initialization
	void Awake () 
    {
        BGM = GameObject.Find("SoundBGM");
        // Child order is the sound index: the enum value or int passed to PlaySound selects the
        // child at that position.
        soundGame = new GameObject[ transform.childCount ];

        for ( int i = 0; i < transform.childCount; i++ )
        {
            soundGame[ i ] = transform.GetChild( i ).gameObject;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    public static void PlaySound ( E_D_SOUND_GAME sound )
    {
        // Switching an active sound off before switching it on makes a repeated request enable the
        // object again instead of doing nothing.
        if ( soundGame[ (int)sound ].active )
        {
            soundGame[ (int)sound ].active = false;
        }
        soundGame[ (int)sound ].active = true;
    }
    public static void PlaySound ( int sound )
    {
        if ( soundGame[ sound ].active )
        {
            soundGame[ sound ].active = false;
        }
        soundGame[ sound ].active = true;
    }
    public static void PlayBgm ( E_D_BGM_GAME bgm)
    {
        if ( BGM.active )
        {
            BGM.active = false;
        }
        // Enum values without a case keep the clip that is already on the source.
        switch(bgm)
        {
            case E_D_BGM_GAME.E_D_LOBBY:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("0_Common/5_Sounds/BGM/BGM_UserLobby", typeof(AudioClip)) as AudioClip;
                break;
            case E_D_BGM_GAME.E_D_FEVER:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("0_Common/5_Sounds/BGM/BGM_Fever", typeof(AudioClip)) as AudioClip;
                break;
            case E_D_BGM_GAME.E_D_BGM_MAP4:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("0_Common/5_Sounds/BGM/BGM_Map4", typeof(AudioClip)) as AudioClip;
                break;
        }
        // With playOnAwake set, enabling the object starts the newly assigned clip.
        BGM.GetComponent<AudioSource>().playOnAwake = true;
        BGM.active = true;
    }
    public static void StopBgm ()
    {
        if ( BGM.active )
        {
            BGM.active = false;
        }
    }
    public static void PauseBgm()
    {
        if ( BGM.active )
        {
            BGM.GetComponent<AudioSource>().Pause();
        }
    }
    public static void ResumeBgm()
    {
        if ( BGM.active )
        {
            BGM.GetComponent<AudioSource>().Play();
        }
    }
}
