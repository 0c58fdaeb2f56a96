/*
 * Gem tab component holding one widget set per shop button; its callbacks are empty.
 */
using UnityEngine;

using System.Collections.Generic;

public class HPC_TabGem : MonoBehaviour 
{
    #region 변수
    public List<HPCBtns> BtnList;
    #endregion

    #region UnityEngine
    // Use this for initialization
    void Start()
    {          
    }

	void Update () 
    {
    }
    #endregion
}
