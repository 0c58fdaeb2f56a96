/*
 * Shows a character image on an existing sprite object by changing its sprite name. Start picks
 * the id from who, the same way JSelectBigChar does. Ids 1000 to 1400 in steps of 100 map to "0"
 * to "4", and other ids are used as the sprite name directly. Reset hides the sprite, and ReDraw
 * applies the mapping again for whatever charNum holds when it is called.
 */
using UnityEngine;

[AddComponentMenu("Evleria/SelectChar")]
public class JSelectChar : MonoBehaviour {

 	// Use this for initialization
    public GameObject charObj;
    private UISprite charSprite;

    public int charNum;
    public E_J_SETINFOWHO who;


    void Start () 
    {
        // The sprite is cached here, so Reset clearing charObj does not stop a later ReDraw from
        // reaching it.
        charSprite = charObj.GetComponent<UISprite>();

        switch (who)
        {
            case E_J_SETINFOWHO.E_J_SETINFOWHO_ME:
                {
                    charNum = Mng.I.MeUserInfo.UserTable.character;
                }
                break;
            case E_J_SETINFOWHO.E_J_SETINFOWHO_AI:
                {
                    charNum = Mng.I.MeUserInfo.UserTable.Ai.character;
                }
                break;
            case E_J_SETINFOWHO.E_J_SETINFOWHO_USERBATTLE:
                {
                    charNum = 1200;
                }
                break;
        }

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

    public void Reset()
    {
        charSprite.enabled = false;
        charObj = null;
    }

    /// <summary>
    /// Callers set charNum first. The sprite is hidden while its name changes and is then shown
    /// again.
    /// </summary>
    public void ReDraw()
    {
        charSprite.enabled = false;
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
