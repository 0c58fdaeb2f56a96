// Stand-in for NGUI 2's UITexture: a widget showing a material's texture; holds the material.
using UnityEngine;

public class UITexture : UIWidget
{
	Material mMaterial;

	public Material material
	{
		get { return mMaterial; }
		set { mMaterial = value; }
	}
}
