/*
 * Fills a friend's info popup from the FriendList entry keyed by the selected Facebook ID. When
 * that ID is non-empty, a coroutine fetches the friend's profile picture.
 */
using UnityEngine;
using System.Collections;

public class HFP_CommunityInfoPopup : MonoBehaviour {
	
	//------------------------
	//Ïö∞Î¶¨ÏπúÍµ¨ Ï†ïÎ≥¥ ÌåùÏóÖ
	//------------------------
	public UILabel NameLabel;
	public UILabel NickNameLabel;
	public UILabel WorldRankingLabel;
	
	public UISprite RankIconSprite;
	public UISprite RankNumSprite;
	public UISprite UserCharSprite;
	
	public UITexture Texture;
	public Shader UserShader;
		
	private WWW www;
	private Material Mat;
		
	void Start()
	{
		//------------------------
		// ÌéòÏù¥Ïä§Î∂ÅÏπúÍµ¨Ïùò ÌÉÄÏù¥ÌãÄÏÇ¨ÏßÑÏùÑ Í∞ÄÏ†∏Ïò®Îã§.
		//------------------------
		if(HEtcMng.I.sCurrentSelFaceBookID.Length>0)
		{
			StartCoroutine("LoadingFacebookTitleImg", HEtcMng.I.sCurrentSelFaceBookID);	//Facebook Title Image
		}
		
		// The FriendList indexer runs even when the ID is empty, so the selected ID must already
		// be a FriendList key when this popup is created.
		NameLabel.text = Mng.I.MeUserInfo.UserTable.FriendList[HEtcMng.I.sCurrentSelFaceBookID].name;
		NickNameLabel.text = Mng.I.MeUserInfo.UserTable.FriendList[HEtcMng.I.sCurrentSelFaceBookID].nick;
		
		int tRank = (int)(Mng.I.MeUserInfo.UserTable.FriendList[HEtcMng.I.sCurrentSelFaceBookID].rank);
		WorldRankingLabel.text = Mng.I.MeUserInfo.UserTable.FriendList[HEtcMng.I.sCurrentSelFaceBookID].battleRanking.ToString();
		
		// Sprite names are a prefix plus the helper's number; for example, "RankIcon" and 3 give
		// "RankIcon3".
		RankIconSprite.spriteName = "RankIcon" + HEtcMng.I.CalcRankImg(tRank).ToString();
		RankNumSprite.spriteName = "RankNo" + HEtcMng.I.CalcRankNumImg(tRank).ToString();
		
		UserCharSprite.spriteName = HEtcMng.I.CalcCharNumConvert(Mng.I.MeUserInfo.UserTable.FriendList[HEtcMng.I.sCurrentSelFaceBookID].character);
	}
	
	// Update is called once per frame
	void Update () {		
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
		//------------------------
		// ÌéòÏù¥Ïä§Î∂ÅÏùò ÌÉÄÏù¥ÌãÄ ÏÇ¨ÏßÑÏùÑ Í∞ÄÏ†∏Ïò¥
		//------------------------
		WWW www = new WWW("https://graph.facebook.com/"+ sID +"/picture");
		
		yield return www;
		
		// After the download finishes, a new material is built from UserShader with a blank 60x60
		// texture, which is then replaced by the downloaded texture.
		Mat = new Material(UserShader);
		Mat.mainTexture  = new Texture2D(60, 60, TextureFormat.RGB24, false, false);
		Texture.material = Mat;
		
		Texture.material.mainTexture = www.texture;
	}
}
