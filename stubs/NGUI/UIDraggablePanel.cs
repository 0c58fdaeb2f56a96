// Stand-in for NGUI 2's UIDraggablePanel: a panel moved by dragging; no dragging happens here.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
}
