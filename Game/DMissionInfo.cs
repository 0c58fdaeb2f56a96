/*
 * Fills one mission row from a mission record: logo by location, gem reward, a condition
 * (count/max) title and a progress bar coloured by daily or weekly category, with completed
 * missions shown as cleared and full.
 */
using UnityEngine;

public class DMissionInfo : MonoBehaviour 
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
        // When a ScrollCamera sits three levels up, dragging this row drags that camera; otherwise
        // the UIDragCamera keeps its current camera.
        if (transform.parent.parent.parent.FindChild("ScrollCamera") != null)
        {
            GetComponent<UIDragCamera>().draggableCamera = transform.parent.parent.parent.FindChild("ScrollCamera").GetComponent<UIDraggableCamera>();
        }
	}
	
    public void SetInfo(GameCommon.PMission_Data data)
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

        MissionTitle.text = data.condition + " (" + data.count + "/" + data.maxcount + ")";

        // For 3 of 10 the bar fills to 0.3; a maxcount of 0 gives a non-finite fill.
        ProgressBar.fillAmount = (float)data.count / (float)data.maxcount;

        //Complite!
        if(data.complete == 1)
        {
            // A completed mission shows max/max and a full bar whatever its count.
            Clear.enabled = true;

            MissionTitle.text = data.condition + " (" + data.maxcount + "/" + data.maxcount + ")";
            ProgressBar.fillAmount = (float)data.maxcount / (float)data.maxcount;
        }

        // Locations and categories other than the ones checked keep the prefab's sprites.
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
