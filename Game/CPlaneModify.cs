using UnityEngine;

/// <summary>
/// The map plane. ImageSize is the size in pixels of the map image it shows; one world unit is one
/// pixel of it.
/// </summary>
public class CPlaneModify : MonoBehaviour {

	public Vector2 ImageSize;

	void Awake () {
		Texture tex = renderer.material.mainTexture;
		ImageSize = new Vector2(tex.width, tex.height);
	}
}
