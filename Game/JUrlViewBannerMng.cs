/*
 * Fills the banner screen from JUrlViewMng's lists: it opens every notice popup once, feeds up to
 * three banners, then raises the version popup if needed.
 */
using UnityEngine;

public class JUrlViewBannerMng : MonoBehaviour {

	public JUrlViewBanner []Banner;
	
	void Start()
	{
		// Notice popups appear only while the flag is false; it is set below even when the list is
		// empty.
		if( JUrlViewMng.I.bShowNoticePopup == false)
		{
			for( int i = 0; i < JUrlViewMng.I.NoticePopupInfo.Count; i++ )
			{
				UrlViewInfo	_info = JUrlViewMng.I.NoticePopupInfo[i];
				
				// Each popup gets -60*(i+1) (-60, -120, ...) and a name ending in its index, so
				// the popups stay apart.
				GameObject OffsetII_1	= HPrefabMng.I.CreatePrefab( "PopupOffset_III", E_H_RESOURCELOAD.E_COMMON, "UrlView/JUrlViewPopupPrefab", -60*(i+1), "UrlView/JUrlViewPopupPrefab"+ i ,string.Empty );
				JUrlView inj_UrlView	= OffsetII_1.transform.FindChild("ImgOffset").GetComponentInChildren<JUrlView>();
				inj_UrlView.Url			= _info.UrlPopup;
				inj_UrlView.Link		= _info.Link;
			}
		}
	
		JUrlViewMng.I.bShowNoticePopup	= true;
	
		int iCnt	= 0;
		iCnt		= JUrlViewMng.I.BannerInfo.Count;
		// Only three banner slots are filled, and Banner must hold at least iCnt entries.
		if( iCnt > 3 ) iCnt = 3;
		
		for( int i = 0; i < iCnt; i++ )
		{
			UrlViewInfo _info = JUrlViewMng.I.BannerInfo[i];
			
			Banner[i].Info	= _info;
			StartCoroutine(Banner[i].LoadView());
		}
			

		//버전체크 팝업
		if( JVersionMng.I.OldVersionCheck == true )
		{
			JVersionMng.I.CreatePopup();
		}
	}
	
	void Update()
	{
		
	}
}
