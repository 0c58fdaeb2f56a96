/*
 * Button component whose Start, Update and OnClick are all empty.
 */
using UnityEngine;

public class HMS_EquipItemOffTabBtn : MonoBehaviour 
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
