using UnityEngine;
using GameCommon;

/// <summary>
/// Holds the parts of the inventory scroll view for other scripts to reach.
/// </summary>
public class HMPII_MyRoomInvenScrollView : MonoBehaviour
{
    public GameObject Offset;
    public UIDraggableCamera DragCamera;
    public UITable Table;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
