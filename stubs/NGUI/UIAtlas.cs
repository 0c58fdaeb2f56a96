// Stand-in for NGUI 2's UIAtlas: a list of named sprite records; no texture is held.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	// One sprite of the atlas: its name and its rectangle in the atlas, in pixels.
	[System.Serializable]
	public class Sprite
	{
		public string name = "";
		public Rect outer;
	}

	public List<Sprite> spriteList = new List<Sprite>();

	public Sprite GetSprite(string name)
	{
		foreach (Sprite sp in spriteList)
		{
			if (sp.name == name) return sp;
		}
		return null;
	}
}
