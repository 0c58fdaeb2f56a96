/*
 * Holds the coin tab's per-button widgets, one HPCBtns entry per shop button.
 */
using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Serializable so each entry's widgets can be assigned in the inspector.
/// </summary>
[System.Serializable]
public class HPCBtns
{
    public UISprite BackgroundSprite;
    public UILabel BonusLabel;
    public UILabel CoinLabel;
    public UISprite GemSprite;
    public UISprite NumSprite;
    public UILabel PriceLabel;
}
public class HPC_TabCoin : MonoBehaviour 
{
    #region 변수
    public List<HPCBtns> BtnList;
    #endregion


    #region UnityEngine
    void Start ()
    {
    }

    void OnDestroy()
    {
    }
    #endregion
}
