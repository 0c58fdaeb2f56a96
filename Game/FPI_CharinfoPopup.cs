/*
 * Holds the widgets of a character info popup and, when sFaceBookID is set before Start runs,
 * downloads that Facebook user's profile picture into FPI_PhotoSprite. The download runs as a
 * coroutine that waits for the request, builds a material from UserShader and puts the downloaded
 * texture on it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// [FPI_CharinfoPopup]
/// </summary>
public class FPI_CharinfoPopup : MonoBehaviour 
{
	public UILabel		FPI_0_AttackLabel;
	public UISprite		FPI_0_AttackSprite;
	public UILabel		FPI_0_AttackTextLabel;
	public UILabel		FPI_1_DefenceLabel;
	public UISprite		FPI_1_DefenceSprite;
	public UILabel		FPI_1_DefenceTextLabel;
	public UILabel		FPI_2_RangeLabel;
	public UISprite		FPI_2_RangeSprite;
	public UILabel		FPI_2_RangeTextLabel;
	public UILabel		FPI_3_StaminaLabel;
	public UISprite		FPI_3_StaminaSprite;
	public UILabel		FPI_3_StaminaTextLabel;
	public UISprite		FPI_AccImgSprite;
	public UILabel		FPI_AccNameLabel;
	public UISprite		FPI_ChCharSprite;
	public UILabel		FPI_ChLevelLabel;
	public UILabel		FPI_ChNameLabel;
	public BoxCollider	FPI_ChallengeBtnColl;
	public UISprite		FPI_ChallengeBtnSprite;
	public UILabel		FPI_ChallNoticeLabel;
	public UILabel		FPI_ChallTimerLabel;
	public BoxCollider	FPI_TiocketBtnColl;
	public UISprite		FPI_TiocketBtnSpirte1;
	public UISprite		FPI_TiocketBtnSpirte2;
	public UILabel		FPI_TicketTimerLabel;
	public UILabel		FPI_BattleRankingLabel;
	public UILabel		FPI_BattleRankingOrdinalLabel;
	public UILabel		FPI_NickNameLabel;
	public UILabel		FPI_RealNameLabel;
	public UITexture	FPI_PhotoSprite;
	public UISprite		FPI_RankIconSprite;
	public UISprite		FPI_RankLevelSprite;
	public UISprite		FPI_RankSphereSprite;
	public UILabel		FPI_RPointLabel;

	/// <summary>
	/// FPI_ChallengeBtn and FPI_TiocketBtn read this to look up the friend; an empty value means no
	/// friend and no picture load.
	/// </summary>
	public string		sFaceBookID = string.Empty;

	public long			nIndex = -1;
	public Shader		UserShader;

	Material			Mat;
	WWW					www;



	// Use this for initialization
	void Start() 
	{
		if(sFaceBookID.Length > 0)
		{
			// The coroutine is started by name, so renaming LoadingFacebookTitleImg means changing
			// this string as well.
			StartCoroutine("LoadingFacebookTitleImg",sFaceBookID);
		}
	}

	// Update is called once per frame
	void Update() 
	{

	}

	/// <summary>
	/// Releases the www field and Mat, then clears both references.
	/// </summary>
	void Destroy()
	{
		www.Dispose();
		Destroy(Mat);

		www = null;
		Mat = null;
	}

	IEnumerator LoadingFacebookTitleImg(string sID)
	{
		WWW www = new WWW("https://graph.facebook.com/" + sID + "/picture");

		yield return www;

		{	
			Mat = new Material(UserShader);
			
			// This 60 by 60 RGB24 texture is replaced on the next line by the downloaded texture.
			Mat.mainTexture = new Texture2D(60,60, TextureFormat.RGB24 ,false , false);
			FPI_PhotoSprite.material = Mat; 
			FPI_PhotoSprite.material.mainTexture = www.texture;
		}
    }
}
