// Stand-in for NGUI 2's UIScrollBar: a scroll bar; nothing is drawn.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
}
