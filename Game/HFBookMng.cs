/*
 * Sets up Android services and Facebook sharing for a single manager object that persists across
 * scenes. Start gets the current Android activity and asks a native Java class to register for
 * push messages and report a device ID. The Java side hands those values back through DevicdID and
 * AndriodRegistrationID. StartService sets bStartServiceFlag, which the reachability checks need
 * before they can report a connection, then initializes Facebook or shows a popup. ScreenShot
 * captures the frame as PNG bytes in imageByte, and CaptureSuccessState polls that shared field to
 * post the image once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Prime31;
using JsonFx.Json;

public class HFBookMng : MonoBehaviour
{
	public string sFacebookID = string.Empty;
	public string sFacebookName = "name";
	public string sFacebookEmail = string.Empty;
	public string sPhoneRegistrationID = "null";
	public string sDeviceID = "fffff";

	private byte[]							imageByte;

	public bool CaptureSuccessStateFlag;
	public Dictionary<string, HFriendInfo> FBFriendInfoDicList;
	public List<HFriendInfo> GSFriendInfoList;

	public static AndroidJavaClass UserGCM;
	public static AndroidJavaClass _AJClass;
	public static AndroidJavaObject AJObject;

	public List<string> PermissionList;
	public int nInstalledFriendUserCnt;

	public bool bStartServiceFlag;
	public bool tokenSent;

	private	static	HFBookMng		m_Instance	= null	;		
	public	static 	HFBookMng		I
	{
		get {
			if( null	== m_Instance )
			{
				m_Instance = FindObjectOfType( typeof( HFBookMng ) ) as HFBookMng;
				if(null	== m_Instance)
					Debug.Log( "Fail to get Manager Instance [HFBookMng.cs]" );
			}
			return m_Instance;
		}
	}
				
	/// <summary>
	/// The first instance to wake claims the singleton, and later copies destroy their game object.
	/// </summary>
	void Awake()
	{
		if (m_Instance == null)
		{
			m_Instance = this;
		}
		else
		{
			Destroy(gameObject);
		}

		FBFriendInfoDicList = new Dictionary<string, HFriendInfo>();
		GSFriendInfoList = new List<HFriendInfo>();
		PermissionList = new List<string>();
	}
	
	void Start()
	{
		DontDestroyOnLoad( this );
		
		_AJClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// The activity object is kept in AJObject and passed to each native call, so it must be
		// read before StartServiceInUnity runs.
		AJObject = _AJClass.GetStatic<AndroidJavaObject>("currentActivity");
		_AJClass.Dispose();

		UserGCM = new AndroidJavaClass("com.BELVOTEC.ShootingFestaIII.MainActivity");
		StartServiceInUnity();
	}

	void Update()
	{
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
		{
			FinishApp("");
		}
	}

	//유니티에서 Proress를 한번만 실행한다.
	public void StartServiceInUnity()
	{
		// Without the Java class nothing is requested, so sDeviceID and sPhoneRegistrationID keep
		// their defaults.
		if(UserGCM != null)
		{
			//푸쉬서비스.
			UserGCM.CallStatic("gcmRegistrar", AJObject);
			UserGCM.CallStatic("DeviceIDPhoneNum", AJObject);
		}
		else
		{
			return;
		}
	}

	//intivity에서 받은 선택한 번호.
	public void DevicdID( string sdeviceid)
	{
		sDeviceID = sdeviceid;
	}

	// 이곳에서 서비스를 시작한다.
	public void StartService()
	{
		// Set before the check because WifiConnectState and Lte3gConnectState return false while
		// this flag is false.
		bStartServiceFlag = true;

		if(IsInternetConnectState())
		{
			FacebookAndroid.init(true);
		}
		else
		{
			HPrefabMng.I.CreateMessagePopupPrefab( 
				"HGotoFirstScene",
				new Vector3( 0.0f, 0.0f, -5.0f ),
				1,
				-1,
				false,
				E_H_POPUPWINDOWTYPE.E_OK );
		}
	}

	public void AndriodRegistrationID(string arg)
	{
		sPhoneRegistrationID = arg;
	}

	public void FinishApp( string arg )
	{
	}

	bool WifiConnectState()
	{
		if (bStartServiceFlag == false)
		{
			return false;
		}

		if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			return true;
		}
		
		return false;
	}

	bool Lte3gConnectState()
	{
		if (bStartServiceFlag == false)
		{
			return false;
		}
		
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// True for either local-area or carrier data reachability, and false when unreachable or
	/// before StartService has run.
	/// </summary>
	public bool IsInternetConnectState()
	{
		if(WifiConnectState() || Lte3gConnectState())
		{
			return true;	
		}
		
		return false;
	}

	void PostImageHandler( string error, object result )
	{
		if( error != null )
		{
			Debug.LogError( error );			
		}
		else
		{
			Utils.logObject( result );
		}
	}

	//facebook 스크린샷 실행.
	public IEnumerator ScreenShot()
	{
        // Waiting for the end of the frame lets ReadPixels capture the fully rendered screen.
        yield return new WaitForEndOfFrame();
  
        //create the texture
		Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, true);
		tex.Apply();
  
        //encode it to a PNG
        imageByte = tex.EncodeToPNG();
        DestroyImmediate(tex);
  
        //save the png out to that folder
        string pathToImage = Application.persistentDataPath + "/" + I.sFacebookID + ".png";

        File.WriteAllBytes( pathToImage, imageByte );
		
		StartCoroutine( CaptureSuccessState() );
	}

	IEnumerator CaptureSuccessState()
	{
		// Polls once per frame until the image has been posted. The flag is set before posting, so
		// the loop exits on the next pass and the post happens once.
		while(CaptureSuccessStateFlag == false)
		{
			if(imageByte != null)
			{
				//자신의 어플에 맞는 주소로 한다.
				string link = "https://play.google.com/store/apps/details?id=com.BELVOTEC.ShootingFestaIII";

				Debug.Log("JVersionMng.I.Url_AppDownload : " + JVersionMng.I.Url_AppDownload);

				CaptureSuccessStateFlag = true;

				Facebook.instance.postImage( imageByte, 
				                            HConfigMng.I.GetMultiLanguageText( E_H_MULTILANGUAGE_KIND.E_ETC, 58 ) + "\n" + link, 
				                            PostImageHandler );
			}

			yield return null;
		}
		
		// Reset so that the next capture can post again.
		CaptureSuccessStateFlag = false;
		imageByte = null;
		
		StopCoroutine( "CaptureSuccessState" );
	}
}
