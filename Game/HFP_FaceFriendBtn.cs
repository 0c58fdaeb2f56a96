/*
 * A Facebook friend entry in the community list that loads the friend's picture lazily and opens
 * the invite popup on click. The ID is the object's name without its clone suffix. Update starts
 * the picture load the first time the entry is inside the list camera's vertical view.
 */
using UnityEngine;
using System.Collections;

public class HFP_FaceFriendBtn : MonoBehaviour {
// Ïú†Ï†ÄÏôÑÎ£å : ÌéòÏù¥Ïä§Î∂Å ÏπúÍµ¨Î≤ÑÌäº
	//----------------
	//ÎÇ¥ ÌéòÏù¥Ïä§Î∂Ñ ÏπúÍµ¨
	//----------------
	public UILabel NameLabel;
	public UIDragCamera DragCam;
	public UISprite PhotoBackSprite;
	public UITexture Texture;
	public Shader UserShader;
	
	//Ï¥àÎåÄ ÌñàÏùåÏùÑ ÌëúÏãúÌï¥Ï£ºÎ Ïä§ÌîåÎùºÏù¥Ìä∏
	public UISprite HFP_InviteCheckBackSprite;
	public UISprite HFP_InviteCheckSprite;
		
	public Material Mat;
	public WWW www;
	public Camera Cam;
	public string	sID;
  	private Vector3  Pos;
	
    private bool bImgLoadFlag = false;
	private float fImgLoadDelayTime = 5.0f;
	// Use this for initialization
	void Start () {	
		Cam = GameObject.Find("HFP_FaceFriendSCrollViewCamera").GetComponent<Camera>();
		
		// Drops the seven characters of "(Clone)", so an object named abc(Clone) gives the ID abc.
		int nUID= this.transform.name.Length - 7;
		sID     = this.transform.name.Substring(0, nUID);
	}
	
	// Update is called once per frame
	void Update () {
		
		Pos = Cam.WorldToViewportPoint(this.transform.position);
		
        // A viewport y between 0 and 1 lies inside the camera's vertical range. The flag is set
        // before the ID check, so the load is tried at most once.
        if (Pos.y > 0.0f && Pos.y < 1.0f)
        {
			if (bImgLoadFlag == false)
			{
				bImgLoadFlag = true;
				
	    		if(sID.Length>0)
				{
					StartCoroutine("GetFaceBookImg", sID);
				}
			}
        }
	}
	
	void Destroy()
	{
		www.Dispose();
		Object.Destroy(Mat);
		Mat = null;
		www = null;
	}
	
	//ÌÅ¥Î¶≠Ïãú 
	void OnClick()
	{	
		// Friends that are already invited have a PlayerPrefs key set by HFP_ConfirmBtn, so
		// clicking them does nothing.
		if(PlayerPrefs.HasKey(sID)==false)
		{
			HEtcMng.I.sCurrentSelFaceBookID = sID;
			GameObject Gam = HPrefabMng.I.CreatePrefab("PopupOffset_III", 
			                                           E_H_RESOURCELOAD.E_CURRENTSCENE,
			                                           "HFP_CommunityInvitePopup",
			                                           -1.0f,
			                                           "",
			                                           "");
		}
	}
	
	// ÌéòÏù¥Ïä§Î∂ÅÍ≥ºÏùò ÏπúÍµ¨Ï∂îÍ∞ÄÏù¥ÎØ∏ÏßÄ ÏóÖÎç∞ÏΩîÎ£®Ìä∏
	IEnumerator GetFaceBookImg(string sID)
	{
		WWW www = new WWW("https://graph.facebook.com/"+ sID +"/picture");
		
		yield return www;
		
		Mat = new Material(UserShader);
		Mat.mainTexture  = new Texture2D(60, 60, TextureFormat.RGB24, false, false);
		Texture.material = Mat;
		
		Texture.material.mainTexture = www.texture;
		
		// The back sprite is hidden only when a texture came back.
		if(www.texture!=null)
		{
			Debug.Log("PhotoBackSprite.enabled = false;PhotoBackSprite.enabled = false;PhotoBackSprite.enabled = false;PhotoBackSprite.enabled = false;");
			PhotoBackSprite.enabled = false;
		}
	}
	
	/// <summary>
	/// Waits fImgLoadDelayTime seconds, five by default, and then starts the picture load.
	/// </summary>
	IEnumerator SetLoadImg(string sID)
	{
		// 5√ 
		yield return new WaitForSeconds(fImgLoadDelayTime);
		
		//ÏÑúÎ≤Ñ Ïó∞Í≤∞
		StartCoroutine("GetFaceBookImg", sID);		
	}
}
