using UnityEngine;

/// <summary>
/// Clears the four checkboxes found by the names "1" to "4".
/// </summary>
public class AllItemBtn : MonoBehaviour {

    private UICheckbox[] ItemCheckBox = new UICheckbox[4];

	// Use this for initialization
	void Start () 
    {
        for (int i = 0; i < 4; i++)
        {
            ItemCheckBox[i] = GameObject.Find((i + 1).ToString()).GetComponent<UICheckbox>();
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    private void OnClick()
    {
        for (int i = 0; i < 4; i++)
        {
            ItemCheckBox[i].isChecked = false;
        }
    }
}
