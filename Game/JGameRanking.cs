using UnityEngine;

/// <summary>
/// Shows the player's grade as the sprite "GR&lt;grade&gt;Sprite".
/// </summary>
public class JGameRanking : MonoBehaviour {

    public UISprite sprite;
    private string ImgName;
    // Use this for initialization
	void Start () 
    {        
        int grade = JGameDataMng.I.MyGrade;
        ImgName = "GR" + grade + "Sprite";
        sprite.spriteName = ImgName;
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
