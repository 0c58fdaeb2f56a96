/*
 * Shows the total damage as up to four digit sprites. The value is split into thousands, hundreds,
 * tens and units, the leading zero places are hidden, and the ones sprite is always shown.
 */
using UnityEngine;

public class JUBTotalDamage : MonoBehaviour {

	// Use this for initialization
    public UISprite Damage1000;
    public UISprite Damage100;
    public UISprite Damage10;
    public UISprite Damage1;

    private string ImgName;

    private int nTotalDmg;
    private int nDamage1000;
    private int nDamage100;
    private int nDamage10;
    private int nDamage1;

	// Use this for initialization
	void Start () 
    {
        nTotalDmg = JGameDataMng.I.TotalDamage;

        // For example, 1234 splits into 1, 2, 3 and 4. 57 splits into 0, 0, 5 and 7, and the
        // thousands and hundreds sprites are then hidden.
        nDamage1000 = nTotalDmg / 1000;
        nDamage100 = (nTotalDmg % 1000) / 100;
        nDamage10 =  ((nTotalDmg % 1000) % 100) / 10;
        nDamage1 = ((nTotalDmg % 1000) % 100) % 10;

        if ((nTotalDmg / 1000) == 0)
            Damage1000.enabled = false;

        if ((nTotalDmg / 100) == 0)
            Damage100.enabled = false;

        if ((nTotalDmg / 10) == 0 )
            Damage10.enabled = false;

        // Each digit selects the sprite named "GRNo" + digit + "Sprite".
        ImgName = "GRNo" + nDamage1000 + "Sprite";
        Damage1000.spriteName = ImgName;

        ImgName = "GRNo" + nDamage100 + "Sprite";
        Damage100.spriteName = ImgName;

        ImgName = "GRNo" + nDamage10 + "Sprite";
        Damage10.spriteName = ImgName;

        ImgName = "GRNo" + nDamage1 + "Sprite";
        Damage1.spriteName = ImgName;
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
