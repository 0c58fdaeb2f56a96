// Stand-in for NGUI 2's UIDragPanelContents: hands drags on a widget to its draggable panel; no dragging happens here.
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour
{
}
