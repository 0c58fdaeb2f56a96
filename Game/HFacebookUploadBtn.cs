using UnityEngine;

public class HFacebookUploadBtn : MonoBehaviour 
{
	public BoxCollider	Collider;
	public UISprite		Sprite;
	public UILabel		Label;
	
	// Use this for initialization
	void Start()
	{
		Label.enabled = false;
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
	/// <summary>
	/// Turns off the collider so the button cannot fire twice while the screenshot coroutine runs.
	/// </summary>
	void OnClick()
	{
		collider.enabled = false;
		Sprite.alpha = 0.7f;
		Label.enabled = true;
		
		StartCoroutine(HFBookMng.I.ScreenShot());
	}
}
