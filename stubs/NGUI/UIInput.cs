// Stand-in for NGUI 2's UIInput: a text field whose text is its label's text; no keyboard.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;

	public string text
	{
		get { return label.text; }
		set { label.text = value; }
	}
}
