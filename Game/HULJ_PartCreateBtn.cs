using UnityEngine;

public class HULJ_PartCreateBtn : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnClick()
	{
        // The second argument to ChangeScene is true.
        HMainMenuSceneMng.I.ChangeScene(E_H_3_LOBBYSCENE.E_HUSERBATTLELOBBY2SCENE , true);
	}
}
