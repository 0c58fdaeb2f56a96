using UnityEngine;

public class JFaceBookLogOutBtn : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // Logs out of Facebook before returning to the login scene.
        FacebookAndroid.logout();
        HEtcMng.I.LoadLevelAsync( "1_FacebookLogin" );
    }
}
