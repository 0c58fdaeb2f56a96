/*
 * Shared store of banner and notice popup data, where UrlViewInfo holds a banner image URL, popup
 * URL and link, reached through the scene singleton I.
 */
using UnityEngine;
using System.Collections.Generic;

public class UrlViewInfo {
	public string	UrlBanner;
	public string	UrlPopup;
	public string	Link;
}

public class JUrlViewMng : MonoBehaviour {
	
	private static JUrlViewMng	m_Instance = null;
	
	public static JUrlViewMng I
	{
		get {
			if(null == m_Instance){
				m_Instance = FindObjectOfType(typeof(JUrlViewMng)) as JUrlViewMng;
				if (null == m_Instance)
				{
				}
			}
			return m_Instance;
		}
	}
	
	public int							 NoticePopupCnt;
	public bool 						 bShowNoticePopup;

	public List<UrlViewInfo>			 NoticePopupInfo	= new List<UrlViewInfo>();
	public List<UrlViewInfo>			 BannerInfo			= new List<UrlViewInfo>();
}
