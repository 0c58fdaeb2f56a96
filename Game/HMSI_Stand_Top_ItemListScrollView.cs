/*
 * Holds the top item list scroll view's offset and drag camera.
 */
using UnityEngine;

public class HMSI_Stand_Top_ItemListScrollView:MonoBehaviour
{
	public GameObject	Offset	= null;
	public UIDraggableCamera	DraggCam	= null;
	
	void Start ()
	{

	}
	
	void Update ()
	{
	}
}
