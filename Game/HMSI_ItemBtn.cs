/*
 * Holds a shop item button's price, name, selection and slot widgets and drag camera.
 */
using UnityEngine;

public class HMSI_ItemBtn : MonoBehaviour
{
	public UISprite SSCoinGemSprite = null;
	public UILabel SSNameLabel = null;
	public UILabel SSPriceLabel = null;
	public UISprite SSSelSprite = null;
	public UISprite SSItemSlotSprite = null;
	public UIDragCamera DRragCam = null;

	void Start ()
	{

	}

	void Update ()
	{
	
	}

	void OnClick()
	{

	}
}
