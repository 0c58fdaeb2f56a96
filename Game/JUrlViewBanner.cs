/*
 * A clickable banner that downloads its image from Info.UrlBanner and, when clicked, opens a popup
 * prefab that is given Info's popup URL and link.
 */
using UnityEngine;
using System.Collections;

public class JUrlViewBanner : MonoBehaviour {
	
	public UrlViewInfo	Info;
	
	/// <summary>
	/// Hides the banner and disables its click collider until LoadView has loaded an image.
	/// </summary>
	void Start()
	{
		GetComponent<MeshRenderer>().enabled = false;
		GetComponent<BoxCollider>().enabled = false;
	}
	
	/// <summary>
	/// Coroutine started by JUrlViewBannerMng after it sets Info; it applies the loaded texture and
	/// then shows the banner again.
	/// </summary>
	public IEnumerator LoadView()
	{
		WWW www = new WWW(Info.UrlBanner);
		yield return www;
		
		renderer.material.mainTexture = www.texture;
		GetComponent<MeshRenderer>().enabled = true;
		GetComponent<BoxCollider>().enabled = true;
	}
	
	void OnClick()
	{
		GameObject OffsetII_1	= HPrefabMng.I.CreatePrefab( "PopupOffset_III", E_H_RESOURCELOAD.E_COMMON, "UrlView/JUrlViewPopupPrefab", -10);
		
		JUrlView inj_UrlView	= OffsetII_1.transform.FindChild("ImgOffset").GetComponentInChildren<JUrlView>();
		inj_UrlView.Url			= Info.UrlPopup;
		inj_UrlView.Link		= Info.Link;
	}
}
