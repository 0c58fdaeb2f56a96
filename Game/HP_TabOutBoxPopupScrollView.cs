using UnityEngine;

/// <summary>
/// References used by the outbox tab scroll view, plus a loading object and its sprite controller.
/// </summary>
public class HP_TabOutboxPopupScrollView : MonoBehaviour
{
    public GameObject PPTatOutboxList_Offset;     // offset 객체.
    public UIDraggableCamera DraggableCam;      // drag 이벤트를 전달 해줄 카메라.
    public UITable UserTable;                   // Grid에 따른 prefab들의 위치값을 갱신해준다.
    public GameObject OutboxWindowGam;          // Info팝업창.

    public GameObject HP_LoadingGam;
    public HCharacterLoadingSpirteCtrl SpriteCtrlSc;
}
