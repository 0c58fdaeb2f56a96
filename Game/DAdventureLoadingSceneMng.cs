using UnityEngine;

/// <summary>
/// Waits briefly on the loading scene, then loads the adventure scene asynchronously.
/// </summary>
public class DAdventureLoadingSceneMng : MonoBehaviour
{
    private static DAdventureLoadingSceneMng m_Instance = null;
    public static DAdventureLoadingSceneMng I
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = FindObjectOfType(typeof(DAdventureLoadingSceneMng)) as DAdventureLoadingSceneMng;
                if (null == m_Instance)
                {
                    Debug.Log("Fail to get Manager Instance [DAdventureLoadingSceneMng.cs]");
                    return null;
                }
            }
            return m_Instance;
        }
    }

	// Use this for initialization
	void Start ()
    {
        // The 0.5 s delay lets this scene show for a moment before the load starts.
        Invoke("SceneChange", 0.5f);
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    void SceneChange()
    {
        // The name must match a scene included in the build.
        Application.LoadLevelAsync("8_DAdvScene");
    }
}
