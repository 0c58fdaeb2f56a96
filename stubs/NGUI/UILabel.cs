// Stand-in for NGUI 2's UILabel: holds its text; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value; }
	}

	// Size of the printed text relative to the font size: x is the longest line with each
	// character counted one font size wide, y the number of lines. No font is loaded.
	public Vector2 relativeSize
	{
		get
		{
			if (string.IsNullOrEmpty(mText)) return Vector2.zero;
			string[] lines = mText.Split('\n');
			int longest = 0;
			foreach (string line in lines) longest = Mathf.Max(longest, line.Length);
			return new Vector2(longest, lines.Length);
		}
	}
}
