/*
 * Turns the purchase, select and skin buttons of the character select screen on or off by enabling
 * their colliders and adjusting their background sprites.
 */
using UnityEngine;

public class HCS_BtnGroup : MonoBehaviour
{
    // 구매 버튼
    public GameObject PurchaseBtnGam;
    public Collider PurchaseBtnCollider;
    public UISprite PurchaseBtnBackSprite;

    // 캐릭터 선택버튼
    public GameObject SelectBtn;
    public Collider SelectBtnCollider;
    public UISprite SelectBtnBackSprite;

    // 스킨 버튼
    public GameObject SkinBtn;
    public Collider SkinBtnCollider;
    public UISprite SkinBtnBackSprite;



	void Start ()
    {

	}
	
	void Update ()
    {

	}

    /// <summary>
    /// Disabling hides the background sprite and the collider, and the color is reset to white
    /// either way.
    /// </summary>
    public void PurchaseBtnActivite(bool bFlag)
    {
        PurchaseBtnCollider.enabled = bFlag;
        PurchaseBtnBackSprite.enabled = bFlag;
        PurchaseBtnBackSprite.color = new Color(1.0f, 1.0f, 1.0f);
    }

    public void SelectBtnActivite(bool bFlag)
    {
        SelectBtnCollider.enabled = bFlag;
        SelectBtnBackSprite.enabled = bFlag;
        PurchaseBtnBackSprite.color = new Color(1.0f, 1.0f, 1.0f);
    }


    /// <summary>
    /// The skin button's sprite always stays visible; when disabled it is dimmed to half gray and
    /// only the collider is turned off.
    /// </summary>
    public void SkinBtnActivite(bool bFlag)
    {
        SkinBtnCollider.enabled = bFlag;
        if (bFlag == true)
        {
            SkinBtnBackSprite.color = new Color(1.0f, 1.0f, 1.0f);
        }
        else
        {
            SkinBtnBackSprite.color = new Color(0.5f, 0.5f, 0.5f);
        }
    }
}
