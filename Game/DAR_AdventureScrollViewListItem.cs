/*
 * Fills one row of a ranking scroll list: rank, name and score widgets are public fields set from
 * outside, and the row can fetch a remote profile picture. Start nudges the row into place and,
 * when fbId is set, starts a coroutine that downloads the picture and puts it on FPI_PhotoSprite
 * through a new material. SetRank picks between a sprite for the top three and a plain number
 * label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DAR_AdventureScrollViewListItem : MonoBehaviour {

    public UILabel RankNumLabel;
    public UISprite TopRankNumSprite;
    public UISprite CharSprite;
    public UITexture FacebookPicture;
    public UILabel NickName;
    public UILabel Score;
    /// <summary>
    /// Public value assigned from outside; nothing in this class reads it.
    /// </summary>
    public long Index;

    public Shader UserShader;
    public UITexture FPI_PhotoSprite;
    
    private Material Mat;

    private WWW www;
    public string fbId;


	// Use this for initialization
	void Start () 
    {
        // The row is moved up 50 local units once, when Start runs.
        Vector3 newPos = this.transform.localPosition;

        newPos.y += 50.0f;

        this.transform.localPosition = newPos;

        // An empty fbId skips the download, and the photo widget keeps whatever material it
        // already had.
        if (fbId.Length != 0)
            StartCoroutine("LoadingFacebookTitleImg", fbId);
	}

    // Update is called once per frame
    void Update()
    {
    }
    
    /// <summary>
    /// Ranks 1 to 3 get a sprite and hide the label. For example, 2 gives "Rank_2Sprite". Every
    /// other rank hides the sprite and shows the number as text.
    /// </summary>
    public void SetRank(int MyRank)
    {        
        if (MyRank <= 3)
        {
            RankNumLabel.enabled = false;
            TopRankNumSprite.spriteName = "Rank_" + MyRank + "Sprite";
        }
        else
        {
            TopRankNumSprite.enabled = false;
            RankNumLabel.text = MyRank.ToString();
        }
    }

    /// <summary>
    /// Runs as a coroutine: it waits for the download to finish, builds a material from UserShader,
    /// and then sets the downloaded texture as that material's main texture. The 60x60 placeholder
    /// texture is replaced in the same frame.
    /// </summary>
    private IEnumerator LoadingFacebookTitleImg(string sID)
    {
        WWW www = new WWW("https://graph.facebook.com/" + sID + "/picture");
        yield return www;
        
        Mat = new Material(UserShader);
        Mat.mainTexture = new Texture2D(60, 60, TextureFormat.RGB24, false, false);
        FPI_PhotoSprite.material = Mat;
        FPI_PhotoSprite.material.mainTexture = www.texture;
    }
}
