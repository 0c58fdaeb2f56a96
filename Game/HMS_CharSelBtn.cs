/*
 * On click, asks the main menu scene manager to switch to the character select scene.
 */
using UnityEngine;

public class HMS_CharSelBtn : MonoBehaviour 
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
        HMainMenuSceneMng.I.ChangeScene(E_H_3_LOBBYSCENE.E_HCHARSELSCENE, true);
    }
    #endregion
}
