/*
 * Opens a purchase confirmation popup for one shop entry. The button's own name picks coin, gem or
 * ticket data, and a digit in its parent's name picks the entry index. Coin and ticket packs are
 * priced in gems, so the gem balance is checked first. Gem packs are priced in cash and are not
 * checked. The popup's labels, sprites and confirm-button fields are then filled from the chosen
 * store entry.
 */
using UnityEngine;

public class HPC_Btns : MonoBehaviour 
{
    /// <summary>
    /// Store entry from the latest click. It stays null if the button name matches no case, and
    /// then a click does nothing.
    /// </summary>
    GameCommon.PStore_Data Data = null;
    
    string sBtnName = string.Empty;

    #region UnityEngine
    // Use this for initialization
    void Start()
    {
		// Cached once; both switches in OnClick use this name.
		sBtnName = transform.name;
    }
	
    // Update is called once per frame
    void Update()
    {
    }
        
    void OnClick()
    {
        int i = 0;
        
        string xx = transform.parent.name;
        // Reads only the fourth character of the parent name, so indices run 0 to 9. For example,
        // a parent named "Btn2" gives index 2. A shorter name, or a non-digit in that place, makes
        // Substring or int.Parse throw.
        string Num = xx.Substring(3,1);

        i = int.Parse( Num );

        switch(sBtnName)
        {
        case "HPC_CoinBtn" : Data = Mng.I.StoreData.CoinData[i]; if(!NoGemMessagePopup()) return; break;
        case "HPC_GemBtn" : Data = Mng.I.StoreData.GemData[i]; break;
        case "HPC_TicketBtn" :  Data = Mng.I.StoreData.TicketData[i]; if(!NoGemMessagePopup()) return; break;
        }

        if(Data == null) return;

        // Returns early with no popup if prefab creation gives null.
        GameObject go = HPrefabMng.I.CreatePrefab("PopupOffset_III",E_H_RESOURCELOAD.E_CURRENTSCENE, "HPCB_ChargeBuyPopup");
        if(go == null)
            return;

        HPCB_ChargeBuyPopup sc = null;
        sc = go.GetComponent<HPCB_ChargeBuyPopup>();

        switch(sBtnName)
        {
        case "HPC_CoinBtn" : 
            {
                sc.HPCB_AmountCoinGemTicketSprite.spriteName = "MyRoomShopCoinSprite";
                // The #,### format adds group separators, so 12000 becomes "12,000", while 0
                // formats as an empty string.
                sc.HPCB_ItemNameLabel.text = string.Format("{0:#,###}", Data.pack) + " " + HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 47);
                sc.HPCB_CoinGemSprite.spriteName = "MyRoomShopGemSprite";
                sc.HPCB_PriceLabel.text = string.Format("{0:#,###}", Data.gemPrice);
                // Hands the price string, the type tag and the pack count to the confirm button
                // script.
                sc.ConfirmBtnSc.sClickPrice = Data.gemPrice.ToString();
                sc.ConfirmBtnSc.sType = "HPC_CoinBtn";
                sc.ConfirmBtnSc.nBuyCnt = Data.pack;
            } break;
        case "HPC_GemBtn"   : 
            {
                sc.HPCB_AmountCoinGemTicketSprite.spriteName = "MyRoomShopGemSprite";
                sc.HPCB_ItemNameLabel.text = string.Format("{0:#,###}", Data.pack) + " " + HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 47);
                sc.HPCB_CoinGemSprite.spriteName = "PCItemPriceIconSprite";
                // The cash price is shown unformatted, without group separators.
                sc.HPCB_PriceLabel.text = Data.cashPrice.ToString();
                sc.ConfirmBtnSc.sClickPrice = Data.cashPrice.ToString();
                sc.ConfirmBtnSc.sType = "HPC_GemBtn";
                sc.ConfirmBtnSc.nBuyCnt = Data.pack;
            } break;
        case "HPC_TicketBtn": 
            {
                sc.HPCB_AmountCoinGemTicketSprite.spriteName = "PCTicketIconSprite";      
                sc.HPCB_ItemNameLabel.text = string.Format("{0:#,###}", Data.pack) + " " + HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 47);
                sc.HPCB_CoinGemSprite.spriteName = "MyRoomShopGemSprite";
                sc.HPCB_PriceLabel.text = string.Format("{0:#,###}", Data.gemPrice);
                sc.ConfirmBtnSc.sClickPrice = Data.gemPrice.ToString();
                sc.ConfirmBtnSc.sType = "HPC_TicketBtn";
                sc.ConfirmBtnSc.nBuyCnt = Data.pack;
            } break;
        }
    }

    /// <summary>
    /// Returns true only when Data is set and the gem balance covers gemPrice. For example, 40 gems
    /// against a price of 50 shows a message popup and returns false.
    /// </summary>
    bool NoGemMessagePopup()
    {
        if(Data == null) return false;

        if(Mng.I.MeUserInfo.UserTable.gem < Data.gemPrice )
        {
            HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0,0,-5), 15, -1, false, E_H_POPUPWINDOWTYPE.E_OK);
            return false;
        }

        return true;
    }
    #endregion
}
