/*
 * Small UI behaviours for a back-key quit prompt, sound volume, and web-image notice popups.
 * JAudioManager holds the background and effect volumes, which are restored from PlayerPrefs in
 * Start, and each JSetVolume copies the matching value onto its own audio component every frame.
 * On Escape, JAndBackBtn opens a confirm popup whose JCommon_AndBackBtn quits the app. JUrlView
 * loads an image into its mesh, and JUrlExitBtn counts dismissed notices in JUrlViewMng before
 * showing the attendance list.
 */
using UnityEngine;
using System.Collections;

//뒤로가기 버튼
public class JAndBackBtn : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            HPrefabMng.I.CreateMessagePopupPrefab(new Vector3(0, 0, -1), 49, -1, false, E_H_POPUPWINDOWTYPE.E_OK_CALCEL, "JCommon_AndBackBtn", string.Empty);
        }
    }
}

public class JAudioManager : MonoBehaviour
{
    public static JAudioManager I
    {
        get
        {
            // Looks the instance up in the scene only on first access; if none exists, it stays
            // null and callers receive null.
            if (null == m_Instance)
            {
                m_Instance = FindObjectOfType(typeof(JAudioManager)) as JAudioManager;
                if (null == m_Instance)
                {
                }
            }
            return m_Instance;
        }
    }
    private static JAudioManager m_Instance = null;

    void Start()
    {
        if (PlayerPrefs.HasKey("GameSoundBg"))
        {
            volumeBG = PlayerPrefs.GetFloat("GameSoundBg");
        }

        if (PlayerPrefs.HasKey("GameSoundEffect"))
        {
            volumeEffect = PlayerPrefs.GetFloat("GameSoundEffect");
        }

    }

    public float volumeBG = 1.0f;
    public float volumeEffect = 1.0f;


}
public class JCommon_AndBackBtn : MonoBehaviour
{
    void OnClick()
    {
        Application.Quit();
    }
}

//볼륨 조절
public class JSetVolume : MonoBehaviour
{
    public E_J_AUDIO type;
    private AudioSource _audio;
    UIButtonSound _audioUI;
    float typeVolum;

    void Start()
    {
        if (type != E_J_AUDIO.E_J_AUDIO_NGUIBTN)
        {
            _audio = GetComponent<AudioSource>();
        }
        else if (type == E_J_AUDIO.E_J_AUDIO_NGUIBTN)
        {
            _audioUI = GetComponent<UIButtonSound>();
        }
    }

    void Update()
    {
        if (type == E_J_AUDIO.E_J_AUDIO_BG)
        {
            if (_audio != null)
            {
                // Checked every frame, so a volume change in JAudioManager reaches the source
                // without any event; the value is written only when it differs.
                if (_audio.volume != JAudioManager.I.volumeBG)
                {
                    _audio.volume = JAudioManager.I.volumeBG;
                }
            }
        }
        else if (type == E_J_AUDIO.E_J_AUDIO_EFFECT)
        {
            if (_audio != null)
            {
                if (_audio.volume != JAudioManager.I.volumeEffect)
                {
                    _audio.volume = JAudioManager.I.volumeEffect;
                }
            }
        }
        else if (type == E_J_AUDIO.E_J_AUDIO_NGUIBTN)
        {
            if (_audioUI != null)
            {
                if (_audioUI.volume != JAudioManager.I.volumeEffect)
                {
                    _audioUI.volume = JAudioManager.I.volumeEffect;
                }
            }
        }
    }
}

public class JUrlView : MonoBehaviour
{
    public string Url;
    public string Link;
    private bool UrlLoad;
    void Start()
    {
        UrlLoad = false;
        //초기 텍스쳐 없음
        GetComponent<MeshRenderer>().enabled = false;
        StartCoroutine(LoadView());
    }

    public IEnumerator LoadView()
    {
        WWW www = new WWW(Url);
        yield return www;
        renderer.material.mainTexture = www.texture;
        GetComponent<MeshRenderer>().enabled = true;
        UrlLoad = true;
        // The parent's popup animation starts only once the image is in place.
        transform.parent.GetComponent<Animation>().Play("JUrlViewPopup");

    }

    void OnClick()
    {
        if (UrlLoad)
        {
            // Clicks before the image loads, or with an empty Link, do nothing.
            if (Link != "")
            {
                Application.OpenURL(Link);
            }
        }
    }
}
public class JUrlExitBtn : MonoBehaviour
{
    void OnClick()
    {
        transform.parent.GetComponent<Animation>().Play("JUrlViewPopupExit");
        JUrlViewMng.I.NoticePopupCnt++;
        //공지 검사후 0일때 true 넘어감
        if (JUrlViewMng.I.NoticePopupInfo.Count <= JUrlViewMng.I.NoticePopupCnt && Mng.I.MeUserInfo.UserTable.attendance)
        {
            HMainMenuScene scene = (HMainMenuScene)HMainMenuSceneMng.I.GetCurrentScene();
            if (scene)
            {
                Mng.I.MeUserInfo.UserTable.attendance = false;
                scene.CreateAttendsnceList();
            }
        }
    }
}
