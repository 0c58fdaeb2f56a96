using UnityEngine;

/// <summary>
/// Holds the item list offset and its draggable camera.
/// </summary>
public class HME_ItemSlotListScrollView : MonoBehaviour
{
	public GameObject		MEItemList_Offset;
	public UIDraggableCamera DraggableCam;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
