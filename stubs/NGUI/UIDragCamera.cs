// Stand-in for NGUI 2's UIDragCamera: hands drags on a widget to its draggable camera; no dragging happens here.
using UnityEngine;

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
}
