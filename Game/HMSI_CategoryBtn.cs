/*
 * Holds a shop item category button's sprite, selection sprite and drag camera.
 */
using UnityEngine;

public class HMSI_CategoryBtn:MonoBehaviour
{
	public UISprite	MSI_ItemCategorySprite = null;
	public UISprite MSI_SelSpprite = null;
	public UIDragCamera DragCam = null;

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
