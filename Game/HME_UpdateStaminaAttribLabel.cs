/*
 * Keeps the stamina label in step with the player's character. Both Start and the update-info
 * message recompute the combined attributes through Mng.I for the current character number and
 * display the stamina value.
 */
using UnityEngine;

public class HME_UpdateStaminaAttribLabel : MonoBehaviour
{
	public UILabel StaminaLabel;
	
	private PStringAttributes Attribs;
	
	// Use this for initialization
	void Start ()
	{
		this.Attribs = Mng.I.Calc_Base_Skin_Acc_liquidmedicine_Attrib(Mng.I.MeUserInfo.UserTable.character.ToString());
		
		this.StaminaLabel.text = this.Attribs.stamina.ToString();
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
		
		this.StaminaLabel.text = this.Attribs.stamina.ToString();
	}
}
