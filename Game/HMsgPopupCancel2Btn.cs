using UnityEngine;

/// <summary>
/// Cancel script for the second (cancel) button of a message popup: closes the popup, two levels
/// above the button.
/// </summary>
public class HMsgPopupCancel2Btn : MonoBehaviour
{
	void OnClick()
	{
		HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
	}
}
