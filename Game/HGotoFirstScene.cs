using UnityEngine;

/// <summary>
/// Popup button of fatal errors: goes back to the first scene, where the game starts over.
/// </summary>
public class HGotoFirstScene : MonoBehaviour
{
	private void OnClick()
	{
		HEtcMng.I.LoadLevelAsync("1_FacebookLogin");
	}
}
