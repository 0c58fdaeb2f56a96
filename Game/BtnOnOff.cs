/*
 * Applies an on/off flag to a button every frame: on enables its box collider and tints the
 * Background child's sprite white, off disables the collider and grays the sprite.
 */
using UnityEngine;

public class BtnOnOff : MonoBehaviour {

    BoxCollider CollBox;
    UISlicedSprite SpriteUI;

	bool bOnOff;
	
    private Color ColorOn = new Color(1f, 1f, 1f, 1f);
    private Color ColorOff = Color.gray;


	void Start () {
        // The button starts off until SetOn is called.
        bOnOff = false;
        CollBox = GetComponent<BoxCollider>();
        SpriteUI = transform.FindChild("Background").GetComponent<UISlicedSprite>();
	}

    public void SetOn()
    {
        bOnOff = true;
    }

    public void SetOff()
    {
        bOnOff = false;
    }

    public bool GetOnOff()
    {
        return bOnOff;
    }

	void Update () {
        if (bOnOff == true)
        {
            CollBox.enabled = true;
            SpriteUI.color = ColorOn;
        }
        else
        {
            CollBox.enabled =false;
            SpriteUI.color = ColorOff;
        }
	}

	
}
