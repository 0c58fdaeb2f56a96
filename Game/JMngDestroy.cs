/*
 * Keeps this object across scene loads and destroys it when a loaded scene's index is not listed
 * in LiveSceneLevel.
 */
using UnityEngine;

public class JMngDestroy : MonoBehaviour 
{
    public int[] LiveSceneLevel;

    // Use this for initialization
    void Start () 
    {
        DontDestroyOnLoad( gameObject );
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    void OnLevelWasLoaded( int level ) 
    {
        bool bFind = false;
        for ( int i = 0; i < LiveSceneLevel.Length; i++ )
        {
            if ( LiveSceneLevel[ i ] == level )
            {
                bFind = true;
            }
        }
        // An empty list destroys the object on the first load.
        if ( false == bFind )
        {
            DestroyObject( gameObject );
        }
	}
}
