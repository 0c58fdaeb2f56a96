/*
 * Button component with empty Start, Update and OnClick handlers.
 */
using UnityEngine;

public class HMS_EqupEquipOffTabBtn : MonoBehaviour 
{
    #region UnityEngine
    
    void Start ()
    {
	}

	void Update ()
    {   
	}

    void OnClick()
    {
    }
    #endregion
}
