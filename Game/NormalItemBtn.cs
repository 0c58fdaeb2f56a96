/*
 * Clicking a single-item button unchecks the all-items checkbox named "5".
 */
using UnityEngine;

public class NormalItemBtn : MonoBehaviour {
	UICheckbox AllItemCheckBox;
	void Start () {
		AllItemCheckBox = GameObject.Find("5").GetComponent<UICheckbox>();
	}
	
	void Update () {
	}
	
	void OnClick()
	{
		AllItemCheckBox.isChecked = false;
	}
}
