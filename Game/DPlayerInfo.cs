/*
 * Builds the player's rank panel in Awake: it spawns the character and shows rank, nickname and
 * grouped score, and starts the Facebook picture load. Start records the position. Once
 * IsAnimation is set true, Update walks the panel right, lowers the shown rank by one after 105
 * units, and at 240 units stops, stands the character and spawns the OK button.
 */
using UnityEngine;
using System.Collections;

public class DPlayerInfo : MonoBehaviour
{
	CSpriteControl CharAnimation;
	int nMyRank;
	UILabel MyRank;
	UILabel MyName;
	UILabel MyScore;
	UITexture FacebookTexture;
	
	public bool IsAnimation;
	public UISprite RankSprite;

	int nMoveValue = 4;
	bool IsChangeRank;

	Vector3 vPos;
	int nDistance;

	public Shader UserShader;
    Material Mat;
	WWW www;
	
	// Use this for initialization
	void Awake()
	{
		// 캐릭터 가져오기
		Transform CharPos = transform.FindChild("CharRank_Offset");
		CharAnimation = HPrefabMng.I.CreatePrefab(CharPos.GetChild(0).gameObject, E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/Chars/DChar" + DAdvSceneMng.I.MyCharNumber, -1.0f, "RankPlayerChar").transform.GetChild(0).GetComponent<CSpriteControl>();
		CharAnimation.transform.parent.gameObject.layer = LayerMask.NameToLayer("NotUse1");
		CharAnimation.gameObject.layer = LayerMask.NameToLayer("NotUse1");
		CharAnimation.transform.localRotation = new Quaternion(0,0,0,0);

		// 내 등수 텍스트 
		MyRank= CharPos.GetChild(1).GetComponent<UILabel>();

		// 상단 인포 가져오기
		Transform InfoPos = transform.FindChild("Info_Offset");
		FacebookTexture = InfoPos.GetChild(0).GetComponent<UITexture>();
		MyName = InfoPos.GetChild(1).GetComponent<UILabel>();
		MyScore = InfoPos.GetChild(2).GetComponent<UILabel>();

		// 내 등수 가져오기 
		nMyRank = (int)Mng.I.MeUserInfo.UserTable.adventureRanking + 1;
		
		// Ranks 1 to 3 use a sprite named Rank_<n>Sprite, first place narrower; rank 4 and up show
		// the number as text.
		if( nMyRank >= 4 )
		{
			MyRank.text = nMyRank.ToString();
			RankSprite.enabled = false;
			MyRank.enabled = true;
		}
		else
		{
			RankSprite.spriteName = "Rank_" + nMyRank + "Sprite";
			RankSprite.transform.localScale = new Vector3( ( nMyRank == 1 ? 16.0f : 21.3f ), 30.0f, 1.0f);
			RankSprite.enabled = true;
			MyRank.enabled = false;
		}		
		
		// 닉네임 가져오기
		MyName.text = Mng.I.MeUserInfo.sNickName;
		
		// 내 점수 가져오기 
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		// Builds a format of one zero per digit with commas between groups: 7 digits give
		// ",000,000,0", and the commas between zeros turn on digit grouping, so 1234567 can show
		// as 1,234,567.
		int nLength = Mng.I.MeUserInfo.UserTable.adventurescore.ToString().Length;
		
		for (int i = 0; i < nLength; i++)
		{
			sb.Insert(0, "0");
			if ((i % 3) == 0)
				sb.Insert(0, ",");
		}
		
		MyScore.text = Mng.I.MeUserInfo.UserTable.adventurescore.ToString(sb.ToString());

		// 페이스북 이미지가 있다면
		if (HFBookMng.I.sFacebookID.Length != 0)
		{
			StartCoroutine("LoadingFacebookTitleImg", HFBookMng.I.sFacebookID);
		}

	}
	
	void Start () 
	{
		vPos = transform.localPosition;
		IsAnimation = false;
		IsChangeRank = false;
	}
	
	void Update ()
	{
		if (IsAnimation)
		{
			// 걷기 모션 
			CharAnimation.PlayAnimation("walk");

			// 좌표 이동
			vPos.x += nMoveValue;
			// At 4 units a frame the rank changes on frame 27 (108 units) and the walk stops on
			// frame 60 (240).
			nDistance += nMoveValue;
			transform.localPosition = vPos;

			// 일정 좌표 넘어가면 등수 변경
			if (nDistance >= 105 && !IsChangeRank)
			{
				// 등수  변경 
				nMyRank--;
				if( nMyRank >= 4 )
				{
					MyRank.text = nMyRank.ToString();
					RankSprite.enabled = false;
					MyRank.enabled = true;
				}
				else
				{
					RankSprite.spriteName = "Rank_" + nMyRank + "Sprite";
					RankSprite.transform.localScale = new Vector3( ( nMyRank == 1 ? 16.0f : 21.3f ), 30.0f, 1.0f);
					RankSprite.enabled = true;
					MyRank.enabled = false;
				}
				
				// The flag keeps the rank from dropping more than once.
				IsChangeRank = true;
			}

			// 특정 좌표면 이동 종료
			if(nDistance >= 240)
			{
				// Snaps to x 65 wherever the walk ended.
				vPos.x = 65.0f;
				transform.localPosition = vPos;
				CharAnimation.PlayAnimation("stand");
				IsAnimation = false;
				HPrefabMng.I.CreatePrefab("4_OkBtn_Offset", E_H_RESOURCELOAD.E_ADVENTURESCENE, "RankChange/DRankUpOkButton");
			}
		}
	}
	
	// 타이틀이미지를 변경한다 
	IEnumerator LoadingFacebookTitleImg(string sID)
	{
		WWW www = new WWW("https://graph.facebook.com/" + sID + "/picture");
		
		yield return www;
		
		Mat = new Material (UserShader);
		Mat.mainTexture = new Texture2D (60, 60, TextureFormat.RGB24, false);
		FacebookTexture.material = Mat;
        FacebookTexture.material.mainTexture = www.texture;
	}
}
