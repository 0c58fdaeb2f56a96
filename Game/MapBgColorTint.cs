using UnityEngine;

/// <summary>
/// The map background's tint: setting ChageColor darkens the background to TintColor for TintTime
/// seconds (behind a skill cut-in, at sudden death), then gives it back its own colour.
/// </summary>
public class MapBgColorTint : MonoBehaviour {

	public bool ChageColor = false;
	public Color TintColor = new Color(0.35f, 0.35f, 0.35f, 1.0f);
	public float TintTime = 1.5f;

	UIWidget Bg;
	Color BgColor;
	float fTintTime = 0.0f;

	void Start () {
		Bg = GetComponentInChildren<UIWidget>();
		if (Bg != null)
			BgColor = Bg.color;
	}

	void Update () {
		if (ChageColor)
		{
			ChageColor = false;
			fTintTime = TintTime;
		}
		if (Bg == null || fTintTime <= 0.0f)
			return;

		fTintTime -= Time.deltaTime;
		Bg.color = (fTintTime > 0.0f) ? TintColor : BgColor;
	}
}
