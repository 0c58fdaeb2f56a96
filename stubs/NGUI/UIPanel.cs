// Stand-in for NGUI 2's UIPanel: holds its clipping rectangle (centre x, y, width, height); nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange = Vector4.zero;
}
