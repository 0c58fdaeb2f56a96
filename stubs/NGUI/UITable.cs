// Stand-in for NGUI 2's UITable: stacks its children downwards, each as high as its first widget plus padding.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public Vector2 padding = Vector2.zero;
	// Orders the children by name; otherwise they keep their order under the table.
	public bool sorted = false;
	// Reposition at the next update.
	public bool repositionNow = false;

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	// A child's height is the local scale y of the first widget in it (a widget's pixel size),
	// 0 when it has none; padding goes on both sides of each child.
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i) list.Add(transform.GetChild(i));
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		float y = 0f;
		foreach (Transform t in list)
		{
			UIWidget w = t.GetComponentInChildren<UIWidget>();
			float height = (w != null) ? w.transform.localScale.y : 0f;
			t.localPosition = new Vector3(padding.x, y - padding.y, t.localPosition.z);
			y -= height + padding.y * 2f;
		}
	}
}
