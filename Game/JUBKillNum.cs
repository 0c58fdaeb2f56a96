using UnityEngine;

/// <summary>
/// Shows the kill count as one digit sprite "GRNo&lt;n&gt;Sprite", so only counts with a matching
/// sprite show correctly.
/// </summary>
public class JUBKillNum : MonoBehaviour {

	// Use this for initialization

    public UISprite KillNum;
    private string ImgName;

	void Start () 
    {
        ImgName = "GRNo" + JGameDataMng.I.KillCount + "Sprite";
        KillNum.spriteName = ImgName;
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
