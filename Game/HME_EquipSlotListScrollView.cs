using UnityEngine;

/// <summary>
/// Holds the equipment list offset and its draggable camera.
/// </summary>
public class HME_EquipSlotListScrollView : MonoBehaviour
{
	public GameObject MEEquipList_OffsetGam;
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
