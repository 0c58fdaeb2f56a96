/*
 * Resizes a scroll view once its content has arrived. On the first Update in which this transform
 * has exactly two children, it stretches the background, recomputes the panel's clip rectangle
 * from the new size, pushes the content container to z -80 and asks the grid to reposition.
 * IsChange limits the work to a single run.
 */
using UnityEngine;

public class DScrollViewHeightChange : MonoBehaviour 
{
    private bool IsChange;
    public GameObject BackGroundGam;
    public UIPanel Panel;
    public GameObject Cont;
    public UIGrid Grid;

    // Use this for initialization
	void Start () 
    {
        IsChange = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (IsChange == false && transform.childCount == 2)
        {
            // The background's y scale is set to the negated y position of the object named
            // "ScrollViewHeight".
            BackGroundGam.transform.localScale = new Vector3(
            BackGroundGam.transform.localScale.x,
            -1.0f * GameObject.Find("ScrollViewHeight").transform.localPosition.y,
            1.0f);

            if (BackGroundGam)
            {
                // The clip y moves by half the difference between the new height and the current z
                // of the clip range, and the height loses 20. For example, GamY 400 and z 300 with
                // y 0 give y -50 and height 380.
                float GamY = transform.parent.localScale.y * BackGroundGam.transform.localScale.y;

                Vector4 ChangeRect = new Vector4
                   (
                   Panel.clipRange.x,
                   Panel.clipRange.y - (GamY - Panel.clipRange.z) * 0.5f,
                   transform.parent.localScale.x * BackGroundGam.transform.localScale.x,
                   GamY - 20f
                   );
                   Panel.clipRange = ChangeRect;

                    Vector3 WithFriendPos = Cont.transform.localPosition;
                    WithFriendPos.z = -80;

                    Cont.transform.localPosition = WithFriendPos;
                    Grid.repositionNow = true;
            }

            IsChange = true;
        }

	}
}
