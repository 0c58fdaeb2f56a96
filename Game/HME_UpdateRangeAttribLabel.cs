/*
 * Keeps the range label in step with the player's character. Both Start and the update-info
 * message recompute the combined attributes through Mng.I for the current character number and
 * display the range value.
 */
using UnityEngine;

public class HME_UpdateRangeAttribLabel : MonoBehaviour
{
	public UILabel RangeLabel;
	
	private PStringAttributes Attribs;
	
	// Use this for initialization
	void Start ()
	{
		this.Attribs = Mng.I.Calc_Base_Skin_Acc_liquidmedicine_Attrib(Mng.I.MeUserInfo.UserTable.character.ToString());
		
		this.RangeLabel.text = this.Attribs.range.ToString();
	}

	// Update is called once per frame
	void Update ()
	{

	}
	
	
	////////////////////////////////////////////////////////////////////////////////////////////
	/// handle messages
	////////////////////////////////////////////////////////////////////////////////////////////
	private void OnUpdateUserInfoMessage()
	{
		this.Attribs = Mng.I.Calc_Base_Skin_Acc_liquidmedicine_Attrib(Mng.I.MeUserInfo.UserTable.character.ToString());
		
		this.RangeLabel.text = this.Attribs.range.ToString();
	}
}
