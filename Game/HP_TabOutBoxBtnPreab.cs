using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// References for one row of the outbox tab, including its receive button script.
/// </summary>
public class HP_TabOutBoxBtnPreab : MonoBehaviour
{
    public UILabel POP_DataLabel;
    public UILabel POP_MessageLabel;

    public List<GameObject> OffsetList;
    public UIDraggableCamera DragCam;      // drag 이벤트를 전달 해줄 카메라.

    public Pop_ReceiveBtn ReceiveBtnCs;

    // Use this for initialization
    void Start()
    {

    }

    // The End
}
