/*
 * Shows the invite popup for the selected Facebook friend. The name comes from the friend info
 * map, and the profile picture loads in a coroutine when the ID is non-empty.
 */
using UnityEngine;
using System.Collections;

public class HFP_CommunityInvitePopup : MonoBehaviour {
	//------------------------
	// Ï¥àÎåÄÌïòÍ∏∞ ÌåùÏóÖ
	//------------------------
	public UILabel NameLabel;
	public UITexture Texture;
	public Shader UserShader;
	
	private WWW www;
	private Material Mat;
		
	void Start()
	{
		// The name is read before the ID length check, so the ID must already be a key of
		// FBFriendInfoDicList.
		NameLabel.text = HFBookMng.I.FBFriendInfoDicList[HEtcMng.I.sCurrentSelFaceBookID].sName;
		
		if(HEtcMng.I.sCurrentSelFaceBookID.Length>0)
		{
			StartCoroutine("LoadingFacebookTitleImg", HEtcMng.I.sCurrentSelFaceBookID);	//Facebook Title Image
		}
		
	}
		
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void Destroy()
	{
		www.Dispose();
		Object.Destroy(Mat);
		Mat = null;
		www = null;
	}
	
	IEnumerator LoadingFacebookTitleImg(string sID)
	{
		WWW www = new WWW("https://graph.facebook.com/"+ sID +"/picture");
		
		yield return www;
		
		Mat = new Material(UserShader);
		Mat.mainTexture  = new Texture2D(60, 60, TextureFormat.RGB24, false, false);
		Texture.material = Mat;
		
		Texture.material.mainTexture = www.texture;
	}
}
