/*
 * Holds inspector references to an offset object and a draggable camera. Its callbacks are empty.
 */
using UnityEngine;

public class HMSS_Stand_SkillListScrollView : MonoBehaviour 
{
    #region 변수
    public GameObject Offset;
    public UIDraggableCamera DraggCam;

    #endregion
    #region UnityEngine
	void Start () 
    {
	}
	void Update () 
    {
	}
    #endregion
}
