using UnityEngine;

/// <summary>
/// Pushes SpriteAlhpa onto the sprite or label on this object every frame, so an animation can
/// drive the alpha through this field.
/// </summary>
public class NGUI_Alhpa : MonoBehaviour 
{
	UISprite	Sprite;
	UILabel		Label;
	public float SpriteAlhpa = 1.0f;
	
	// Use this for initialization
	void Start()
	{
		Sprite = transform.GetComponent<UISprite>();
		Label = transform.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update()
	{
		if(Sprite != null)
			Sprite.alpha = SpriteAlhpa;

		if(Label != null)
			Label.alpha = SpriteAlhpa;
	}
}
