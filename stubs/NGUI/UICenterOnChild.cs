// Stand-in for NGUI 2's UICenterOnChild: centres a dragged panel on its nearest child; no dragging happens here.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
}
