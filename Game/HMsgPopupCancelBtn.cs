using UnityEngine;

/// <summary>
/// Cancel script for the first (OK) button of a message popup: closes the popup, three levels above
/// the button.
/// </summary>
public class HMsgPopupCancelBtn : MonoBehaviour
{
	void OnClick()
	{
		HPrefabMng.I.DestroyPrefab(transform.parent.parent.parent.name);
	}
}
