// Stand-in for NGUI 2's UIDraggableCamera: a camera moved by dragging; no dragging happens here.
using UnityEngine;

public class UIDraggableCamera : MonoBehaviour
{
}
