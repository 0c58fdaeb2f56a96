/*
 * Opens the app download URL, then quits the application.
 */
using UnityEngine;

public class JVersionOkBtn : MonoBehaviour {
	
	void OnClick()
	{
		Application.OpenURL(JVersionMng.I.Url_AppDownload);
		Application.Quit();
	}
}
