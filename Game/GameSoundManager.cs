/*
 * Plays one-shot game sounds and background music through static members, so any script can call
 * them without a reference. Start fills the shared state: the BGM object is found by name, and the
 * array gets one slot for each child of this object. Sounds and music are restarted by switching
 * their GameObjects off and on. PlayBgm first swaps in a clip loaded from Resources. Start must
 * run before any static call, because until then the fields are null.
 */
using UnityEngine;
using JsonFx.Json;

public class GameSoundManager : MonoBehaviour {

    public static GameObject BGM= null;
    public static GameObject[] soundGame;

	// Use this for initialization
	void Start () {
        BGM = GameObject.Find("SoundBGM");
        
        // Slot i holds child i, and PlaySound indexes it by casting E_SOUND_GAME to int, so the
        // child order in the hierarchy must match the enum order.
        soundGame = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            soundGame[i] = transform.GetChild(i).gameObject;
        }
    }

	// Update is called once per frame
	void Update () {
	}

    public static void PlaySound(E_SOUND_GAME sound)
    {
        // Turning an already active sound off first makes the activation below a fresh one, so a
        // sound that is still playing starts again.
        if (soundGame[(int)sound].active)
        {
            soundGame[(int)sound].active = false;
        }
        soundGame[(int)sound].active = true;
       
        //소리가 바로 안나는 오류를 잡기 위함
    }

    public static void PlayBgm(E_BGM_GAME bgm)
    {        
        if (BGM.active)
        {
            BGM.active = false;
        }

        // An enum value with no case keeps whatever clip the source already had.
        switch ((int)bgm)
        {
            case (int)E_BGM_GAME.ROOM:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("0_Common/5_Sounds/BGM/BGM_Room", typeof(AudioClip)) as AudioClip;
                break;

            case (int)E_BGM_GAME.FIRST:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("0_Common/5_Sounds/BGM/BGM_Map0", typeof(AudioClip)) as AudioClip;
                break;

            case (int)E_BGM_GAME.SECOND:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("0_Common/5_Sounds/BGM/BGM_Map1", typeof(AudioClip)) as AudioClip;
                break;

            case (int)E_BGM_GAME.THIRD:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("0_Common/5_Sounds/BGM/BGM_Map2", typeof(AudioClip)) as AudioClip;
                break;

            case (int)E_BGM_GAME.FOURTH:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("0_Common/5_Sounds/BGM/BGM_Map3", typeof(AudioClip)) as AudioClip;
                break;

            case (int)E_BGM_GAME.FIFTH:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("0_Common/5_Sounds/BGM/BGM_Map4", typeof(AudioClip)) as AudioClip;
                break;

            case (int)E_BGM_GAME.SIXTH:
                BGM.GetComponent<AudioSource>().clip = Resources.Load("0_Common/5_Sounds/BGM/BGM_Map5", typeof(AudioClip)) as AudioClip;
                break;
       }

       // With play-on-awake set, activating the object starts the newly assigned clip, and StopBgm
       // stops it by deactivating the object.
       BGM.GetComponent<AudioSource>().playOnAwake = true;
       BGM.active = true;     
    }

    public static void StopBgm()
    {
        if (BGM.active)
        {
            BGM.active = false;
        }
    }

}
