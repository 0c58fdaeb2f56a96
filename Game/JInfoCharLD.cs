/*
 * Shows the sprite for a character number.
 */
using UnityEngine;

public class JInfoCharLD : MonoBehaviour
{
    public UISprite charSprite;
    int charNum;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    public void UpdateChar(int _charNum)
    {
        charNum = _charNum;

        // The sprite is hidden while its name changes and enabled again afterwards, so it is
        // always visible on return even if it was off before.
        charSprite.enabled = false;
        // Codes 1000 to 1400 in steps of 100 map to sprite names "0" to "4"; any other number is
        // used as the name as it stands, e.g. 1500 gives "1500".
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
}
