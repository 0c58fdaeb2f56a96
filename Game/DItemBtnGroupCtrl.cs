/*
 * Shows a description for the item checkbox that was picked. Start wires each of the five
 * checkboxes to call OnStateChange1 to OnStateChange5 on this object, and each handler writes the
 * matching AdvSkillData entry's info into ItemComment.
 */
using UnityEngine;

public class DItemBtnGroupCtrl : MonoBehaviour 
{
    public UILabel ItemComment;
    public UICheckbox[] ItemCheckBox = new UICheckbox[5];

    private string[] ItemCommentStr = new string[5];

	// Use this for initialization
	void Start () 
    {
        // The checkbox at index i calls the handler named with i + 1, so checkbox 0 calls
        // OnStateChange1, which reads AdvSkillData[0].
        for (int i = 0; i < 5; i++)
        {
            ItemCheckBox[i].eventReceiver = this.transform.gameObject;
            ItemCheckBox[i].functionName = "OnStateChange" + (i + 1);
        }

        ItemComment.text = string.Empty;
    }
	
	// Update is called once per frame
	void Update () {
	    
	}


    /// <summary>
    /// Only a checkbox becoming checked changes the text. Unchecking leaves the last description in
    /// place.
    /// </summary>
    void OnStateChange1(bool IsCheck)
    {
        if (IsCheck)
        {
            ItemComment.text = Mng.I.StoreData.AdvSkillData[0].info;
        }
    }
    void OnStateChange2(bool IsCheck)
    {
        if (IsCheck)
        {
            ItemComment.text = Mng.I.StoreData.AdvSkillData[1].info;
        }
    }
    void OnStateChange3(bool IsCheck)
    {
        if (IsCheck)
        {
            ItemComment.text = Mng.I.StoreData.AdvSkillData[2].info;
        }
    }
    void OnStateChange4(bool IsCheck)
    {
        if (IsCheck)
        {
            ItemComment.text = Mng.I.StoreData.AdvSkillData[3].info;
        }
    }
    void OnStateChange5(bool IsCheck)
    {
        if (IsCheck)
        {
            ItemComment.text = Mng.I.StoreData.AdvSkillData[4].info;
        }
    }
}
