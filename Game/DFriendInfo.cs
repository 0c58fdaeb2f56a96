/*
 * Builds the player's own ranking card: Awake finds the friend-ranking entry that matches the
 * player's rank, fills name, formatted score and rank (a sprite for ranks 1 to 3, a number
 * otherwise), spawns the matching character prefab and, when a Facebook id exists, loads the
 * profile picture. When IsAnimation is set, Update counts a distance up and, partway through,
 * shows the next rank number exactly once.
 */
using UnityEngine;
using System.Collections;
using GameCommon;

public class DFriendInfo : MonoBehaviour 
{
    CSpriteControl CharAnimation;

    public UISprite RankSprite;

    UILabel MyRank;
    UILabel MyName;
    UILabel MyScore;

    UITexture FacebookTexture;

    /// <summary>
    /// Advances by nMoveValue each animated frame and is never reset, so the rank change plays once
    /// per instance.
    /// </summary>
    int nDistance;

    int nMoveValue = 4;

    public bool IsAnimation;

    int nMyRank;

    bool IsChangeRank;

    public Shader UserShader;
    Material Mat;
    WWW www;

    void Awake()
    {
        //정보 부분
        Transform pInfoOffset = transform.FindChild("Info_Offset");

        FacebookTexture = pInfoOffset.GetChild(0).GetComponent<UITexture>();
        MyName = pInfoOffset.GetChild(1).GetComponent<UILabel>();
        MyScore = pInfoOffset.GetChild(2).GetComponent<UILabel>();

        //랭킹 부분
        Transform pCharRankOffset = transform.FindChild("CharRank_Offset");
        Transform pCharOffset = pCharRankOffset.GetChild(0);
        Transform pRankOffset = pCharRankOffset.GetChild(1);

        MyRank = pRankOffset.GetComponent<UILabel>();
        
        // Only the first entry whose ranking equals the player's stored ranking is used; if none
        // matches, the labels keep their prefab text and no character is created.
        foreach (PTypes_Friend data in Mng.I.MeUserInfo.UserTable.AdventureRanking.Values)
        {
            if (data.adventureRanking == Mng.I.MeUserInfo.UserTable.adventureRanking)
            {
                MyName.text = data.nick;

                // Builds a custom numeric format with one 0 per digit plus commas; for 12345 the
                // loop yields 0,000,0, and since a comma between digit placeholders turns on
                // grouping, ToString gives 12,345 under a comma-grouping culture.
                System.Text.StringBuilder sTemScore = new System.Text.StringBuilder();
                int Temtotal = (int)data.adventureScore.ToString().Length;

                for (int i = 0; i < Temtotal; i++)
                {
                    sTemScore.Insert(0, "0");

                    if (i % 3 == 0)
                    {
                        sTemScore.Insert(0, ",");
                    }
                }

                nMyRank = (int)data.adventureRanking;

                // Ranks 4 and up are shown as a number; ranks 1 to 3 use the Rank_1Sprite to
                // Rank_3Sprite images, rank 1 being 16 wide and the others 21.3.
                if(nMyRank >= 4)
                {
                    MyRank.text = nMyRank.ToString();

                    RankSprite.enabled = false;
                    MyRank.enabled = true;
                }

                else
                {
                    
                    RankSprite.spriteName = "Rank_" + nMyRank + "Sprite";

                    RankSprite.transform.localScale = new Vector3(nMyRank == 1 ? 16 : 21.3f , 30, 1);

                    RankSprite.enabled = true;
                    MyRank.enabled = false;
                }

                // Set after either branch, so the label holds the rank even while only the sprite
                // is visible.
                MyRank.text = data.adventureRanking.ToString();

                MyScore.text = data.adventureScore.ToString(sTemScore.ToString());

                int nChar = data.character;

                Debug.Log("CreateResult/Chars/DChar" + nChar);

                GameObject pTemChar = HPrefabMng.I.CreatePrefab(pCharOffset.gameObject, E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/Chars/DChar" + nChar, -1f, "RankFriendChar");

                CharAnimation = pTemChar.transform.GetChild(0).GetComponent<CSpriteControl>();

                CharAnimation.transform.parent.gameObject.layer = LayerMask.NameToLayer("PopupOffset_III");
                // Layer is not recursive: only the container and its first child move to
                // PopupOffset_III, deeper children keep theirs.
                CharAnimation.gameObject.layer = LayerMask.NameToLayer("PopupOffset_III");

                CharAnimation.transform.localRotation = new Quaternion(0, 0, 0, 0);
                
                // An empty id skips the download and leaves the picture texture untouched.
                if (data.fbid.Length != 0)
                {
                    StartCoroutine("LoadingFacebookTitleImg", data.fbid);
                }

                break;
            }
        }
    }

	// Use this for initialization
	void Start () 
    {
        IsAnimation = false;
        IsChangeRank = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (IsAnimation)
        {
            nDistance += nMoveValue;
            
            // At 4 units per frame the threshold of 105 is crossed on the 27th animated frame;
            // IsChangeRank keeps the rank from stepping again on later frames.
            if (nDistance >= 105 && IsChangeRank == false)
            {
                nMyRank++;

                if (nMyRank >= 4)
                {
                    MyRank.text = nMyRank.ToString();

                    RankSprite.enabled = false;
                    MyRank.enabled = true;
                }

                else
                {

                    RankSprite.spriteName = "Rank_" + nMyRank + "Sprite";

                    RankSprite.transform.localScale = new Vector3(nMyRank == 1 ? 16 : 21.3f, 30, 1);

                    RankSprite.enabled = true;
                    MyRank.enabled = false;
                }

                IsChangeRank = true;
            }

            // The animation stops at 185, on the 47th animated frame.
            if (nDistance >= 105 + 80)
            {
                IsAnimation = false;
            }


        }
	}

    IEnumerator LoadingFacebookTitleImg(string sID)
    {
        // Fetches the profile picture from the Graph API and waits for the request before touching
        // the material.
        WWW www = new WWW("https://graph.facebook.com/" + sID + "/picture");
        yield return www;

        Mat = new Material(UserShader);
        // The new material from UserShader gets a 60 x 60 placeholder texture, which the
        // downloaded picture replaces right after.
        Mat.mainTexture = new Texture2D(60, 60, TextureFormat.RGB24, false);

        FacebookTexture.material = Mat;
        FacebookTexture.material.mainTexture = www.texture;
    }
}
