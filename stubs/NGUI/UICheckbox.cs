// Stand-in for NGUI 2's UICheckbox: a click toggles it, and each change is sent to the receiver.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	// Gets functionName with the new state; this object when not set.
	public GameObject eventReceiver;
	public string functionName;

	bool mChecked = false;

	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			if (mChecked == value) return;
			mChecked = value;
			GameObject receiver = (eventReceiver != null) ? eventReceiver : gameObject;
			if (!string.IsNullOrEmpty(functionName)) receiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnClick()
	{
		if (enabled) isChecked = !isChecked;
	}
}
