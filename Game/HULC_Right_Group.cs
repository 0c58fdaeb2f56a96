/*
 * Holds inspector references to the mode, room-size and public/private buttons, two room-size
 * labels and each group's selection sprite, with no behaviour of its own.
 */
using UnityEngine;

public class HULC_Right_Group : MonoBehaviour 
{
    public GameObject HULC_GMFFABtnGam;
    public GameObject HULC_GMTeamBtn;
    public GameObject HULC_GMSelSprite;

    public GameObject HULC_RmPer2Btn;
    public GameObject HULC_RmPer3Btn;
    /// <summary>
    /// Only the 3- and 5-player buttons have label fields.
    /// </summary>
    public UILabel HULC_RmPer3Label;
    public GameObject HULC_RmPer4Btn;
    public GameObject HULC_RmPer5Btn;
    public UILabel HULC_RmPer5Label;
    public GameObject HULC_RmPer6Btn;
    public GameObject HULC_ULRJmPerSelSprite;

    public GameObject HULC_PubOpenBtn;
    public GameObject HULC_PubCloseBtn;
    public GameObject HULC_PubSelSprite;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


}
