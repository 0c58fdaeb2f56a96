/*
 * Scene singleton holding the app download URL and the old-version flag that JUrlViewBannerMng
 * checks before calling CreatePopup.
 */
using UnityEngine;

public class JVersionMng : MonoBehaviour {
	
	private static JVersionMng	m_Instance = null;
	
	public static JVersionMng I
	{
		get {
			if(null == m_Instance){
				m_Instance = FindObjectOfType(typeof(JVersionMng)) as JVersionMng;
				if (null == m_Instance)
				{
				}
			}
			return m_Instance;
		}
	}
	
	public string		versioncode;
	public string		Url_AppDownload;
	
	public bool			OldVersionCheck;

	void Start()
	{
		// Start clears the flag, so any code setting it must run after this.
		OldVersionCheck		= false;
	}
	
	void Update()
	{
	
	}
	
	public void CreatePopup()
	{
		// Opens an OK message popup whose button is wired to JVersionOkBtn.
		HPrefabMng.I.CreateMessagePopupPrefab(new Vector3( 0.0f, 0.0f, -1.0f ), 47, -1, false, E_H_POPUPWINDOWTYPE.E_OK, "JVersionOkBtn");
	}
}
