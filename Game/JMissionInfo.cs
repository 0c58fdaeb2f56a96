/*
 * Shows one mission row: a logo by location, the reward, a progress title and bar, and a clear
 * mark.
 */
using UnityEngine;

public class JMissionInfo : MonoBehaviour
{
    public UISprite Logo;
    public UISprite Clear;
    public UISprite Item;
    public UILabel ItemNumber;
    public UILabel MissionTitle;
    public UISprite ProgressBar;

    // Use this for initialization
    void Start()
    {
        // The scroll camera is looked up three parents above this row, and drag input is wired to
        // it only when it exists.
        if (transform.parent.parent.parent.FindChild("ScrollCamera") != null)
        {
            GetComponent<UIDragCamera>().draggableCamera = transform.parent.parent.parent.FindChild("ScrollCamera").GetComponent<UIDraggableCamera>();
        }
    }
	
	/// <summary>
	/// Called by JCreateMission right after the row is created. Fields for values other than those
	/// tested keep their prefab defaults.
	/// </summary>
	public void SetInfo( GameCommon.PMission_Data data )
	{
        if (data.location == "Battle")
        {
            Logo.spriteName = "PMiSFLogoSprite";
        }
        else if (data.location == "Puzzle")
        {
            Logo.spriteName = "PMiPFLogoSprite";
        }

        ItemNumber.text = data.gemreward.ToString();
        // The title is the condition followed by progress, such as "Win 3 times (3/10)".
        MissionTitle.text
            = "" + data.condition + " (" + data.count + "/" + data.maxcount + ")";

        // The bar fill is count divided by maxcount. For example, 3 of 10 gives 0.3.
        ProgressBar.fillAmount = (float)data.count / (float)data.maxcount;

        // A completed mission shows the clear mark, shows maxcount for the progress and fills the
        // bar completely, whatever count says. This code never hides the clear mark again.
        if( data.complete == 1 )
        {
            Clear.enabled = true;
            MissionTitle.text
                = "" + data.condition + " (" + data.maxcount + "/" + data.maxcount + ")";
            ProgressBar.fillAmount = (float)data.maxcount / (float)data.maxcount;
        }

        // Daily missions get a green bar and weekly missions get an orange bar.
        if (data.category == "Daily")
        {
            ProgressBar.spriteName = "PMiGreenBarSprite";
        }
        else if (data.category == "Weekly")
        {
            ProgressBar.spriteName = "PMiOrangeBarSprite";
        }
	}
}
