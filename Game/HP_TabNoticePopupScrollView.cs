using UnityEngine;

/// <summary>
/// References used by the notice tab scroll view. The class has no behaviour of its own.
/// </summary>
public class HP_TabNoticePopupScrollView : MonoBehaviour
{
    public GameObject PPTabNoticeList_Offset;     // offset 객체.
    public UIDraggableCamera DraggableCam;      // drag 이벤트를 전달 해줄 카메라.
    public Animation Ani;                       // offset을 꺼내 주기 위한 애니메이션.
    public UITable UserTable;                   // Grid에 따른 prefab들의 위치값을 갱신해준다.
    public GameObject NoticeWindowGam;          // Info팝업창.
}
