/*
 * Shows the MVP's character sprite. Ids 1000, 1100, 1200, 1300 and 1400 map to the sprite names
 * "0" to "4", and any other id is used as the sprite name as it stands.
 */
using UnityEngine;

public class JMvpChar : MonoBehaviour {

	public UISprite charSprite;
 	// Use this for initialization
    public int charNum;
	void Start () 
    {
        charNum = JGameDataMng.I.MvpChar;

        switch (charNum)
        {
            case 1000:
                charSprite.spriteName = "0";
                break;
            case 1100:
                charSprite.spriteName = "1";
                break;
            case 1200:
                charSprite.spriteName = "2";
                break;
            case 1300:
                charSprite.spriteName = "3";
                break;
            case 1400:
                charSprite.spriteName = "4";
                break;

            default:
                charSprite.spriteName = charNum.ToString();
                break;
        }
 		
        charSprite.enabled = true;
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
