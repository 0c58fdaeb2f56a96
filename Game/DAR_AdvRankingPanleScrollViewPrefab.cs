using UnityEngine;

/// <summary>
/// Holds inspector references to the adventure ranking list's panel, grid and offset object.
/// </summary>
public class DAR_AdvRankingPanleScrollViewPrefab : MonoBehaviour 
{
    public UIDraggablePanel DPanel;
    public UIGrid Grid;
    public GameObject GridOffsetGam;

    void Start () 
    {

    }
    // Update is called once per frame
    void Update () {
	
	}
}
