/*
 * Holds the sprite, message and time labels, drag camera and user ID of one notice row, with no
 * logic of its own.
 */
using UnityEngine;

public class HP_TabNoticeBtnPreab : MonoBehaviour
{
    public UISprite PNP_CharSprite;
    public UILabel PNP_MessageLabel;
    public UILabel PNP_TimeLabel;

    public UIDraggableCamera DragCam;      // drag 이벤트를 전달 해줄 카메라.

    public string UserID = string.Empty;
}
