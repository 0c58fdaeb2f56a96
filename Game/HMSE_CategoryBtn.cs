/*
 * Holds a category button's category sprite, rank sprite and label, selection sprite and drag
 * camera as public fields.
 */
using UnityEngine;

public class HMSE_CategoryBtn : MonoBehaviour
{
	public UISprite	MSECategorySprite = null;
	public UISprite MSERankSprite = null;
	public UILabel	MSERankLabel = null;
	public UISprite	MSESelSpirte = null;
	public UIDragCamera	DRragCam = null;

	void Start ()
	{

	}
	
	void Update ()
	{
		
	}
	
	void OnClick()
	{
		HMyRoomShopScene HMRSSc = HMainMenuSceneMng.I.GetCurrentScene () as HMyRoomShopScene;
	}
}
