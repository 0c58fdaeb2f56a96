/*
 * Sets a user-battle info panel's character portrait from a character number and greys it out on
 * death.
 */
using UnityEngine;

public class JInfoCharUB : MonoBehaviour {

	public UIFilledSprite charSprite;

	private int charNum;

	// Use this for initialization
	void Start () {
	   
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void UpdateChar(int _charNum)
	{
		charNum = _charNum;
		// Numbers 1000 to 1400 become sprite names "0" to "4", e.g. 1300 gives "3"; other numbers
		// are used as their own text.
		switch(charNum)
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

	public void DieSprite()
	{
		// A gray tint marks a dead player; nothing here restores the color.
		charSprite.color = Color.gray;
	}

}
