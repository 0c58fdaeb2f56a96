// Stand-in for NGUI 2's UIButtonMessage: a click sends functionName, with the clicked object, to the target (this object when not set).
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (enabled && !string.IsNullOrEmpty(functionName))
			(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
