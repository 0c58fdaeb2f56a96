using UnityEngine;

/// <summary>
/// Holds the widgets of the purchase confirmation popup; HPC_Btns fills them in after creating it.
/// </summary>
public class HPCB_ChargeBuyPopup : MonoBehaviour
{
    #region 변수
    public UISprite HPCB_AmountCoinGemTicketSprite;
    public UISprite HPCB_CoinGemSprite;
    public UILabel HPCB_ItemNameLabel;
    public UILabel HPCB_PriceLabel;

    public HPCB_ConfirmBtn ConfirmBtnSc;
    #endregion

    #region UnityEngine
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
    }
    #endregion
}
