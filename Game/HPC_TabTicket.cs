using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Tab root holding the ticket pack buttons.
/// </summary>
public class HPC_TabTicket : MonoBehaviour 
{
    #region 변수
    public List<HPCBtns> BtnList;
    #endregion
    #region UnityEngine
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    #endregion
}
