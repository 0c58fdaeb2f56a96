/*
 * Holds inspector references to the battle ranking scroll view's panels, grid, scaler, grid offset
 * object and collider; Start and Update are empty.
 */
using UnityEngine;

public class HB_BattleRankingPanelScrollViewPrefab : MonoBehaviour
{
    public UIPanel Panel;                       //  2번째 panel

    public UIDraggablePanel DPanel;             //  bar 매달려있는 panel
    public UIGrid Grid;                         //  Grid
    public HAutoRatioScale RScale;

    public GameObject GridOffsetGam;
    public BoxCollider UserCollider;            //  BtnCollider

    void Start()
    {

    }

    void Update()
    {
    }
}
