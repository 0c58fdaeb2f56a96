using UnityEngine;

/// <summary>
/// Opens the community search popup.
/// </summary>
public class HFP_SearchBtn : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}
	
	
	////////////////////////////////////////////////////////////////////////////////////////////
	/// callback function
	////////////////////////////////////////////////////////////////////////////////////////////
	private void OnClick()
	{
		// The popup is placed under the "PopupOffset_III" object in the current scene.
		HPrefabMng.I.CreatePrefab(
									"PopupOffset_III",
									E_H_RESOURCELOAD.E_CURRENTSCENE,
									"HFP_CommunitySearchPopup",
									-1, string.Empty, string.Empty);
	}
}
