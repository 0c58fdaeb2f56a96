/*
 * Copies RedColor, GreenColor and BlueColor onto the UISprite and the UILabel on the same object
 * every frame, so other scripts tint it just by setting these fields.
 */
using UnityEngine;

public class DNGUI_Color : MonoBehaviour 
{
    public float RedColor = 1;
    public float BlueColor = 1;
    public float GreenColor = 1;

    UISprite Sprite;
    UILabel Label;

    Color color;

	// Use this for initialization
	void Start () 
    {
        Sprite = transform.GetComponent<UISprite>();
        Label = transform.GetComponent<UILabel>();

        // Alpha keeps white's 1 because only r, g and b are written afterwards.
        color = Color.white;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Sprite != null)
        {
            color.r = RedColor;
            color.g = GreenColor;
            color.b = BlueColor;

            Sprite.color = color;
        }

        if (Label != null)
        {
            color.r = RedColor;
            color.g = GreenColor;
            color.b = BlueColor;

            Label.color = color;
        }

	}
}
