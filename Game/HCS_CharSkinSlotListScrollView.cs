/*
 * Holds the skin slot list's draggable camera and offset object; its callbacks are empty.
 */
using UnityEngine;

public class HCS_CharSkinSlotListScrollView : MonoBehaviour
{
    public UIDraggableCamera DragCam;
    public GameObject CSkinSList_OffsetGam;

	void Start ()
    {	
	}

    void Update ()
    {	
	}
}
