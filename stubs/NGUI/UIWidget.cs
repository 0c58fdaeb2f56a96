// Stand-in for NGUI 2's UIWidget: the base of the widgets, holding their colour; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	// The alpha is the colour's a.
	public float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}
}
