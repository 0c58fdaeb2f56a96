/*
 * Result-screen state run by HResultSceneMng: Execute spawns the win-label prefab in the current
 * scene whenever the A key is released, and GetClassName gives the key the manager maps back to
 * its enum.
 */
using UnityEngine;

public class HResultScene : State
{
	
	public HResultScene()
	{
		
	}
	
	public override void Enter()
	{
		
	}
	
	public override void Execute(float fDt)
	{
        if (Input.GetKeyUp(KeyCode.A))
        {
            HPrefabMng.I.CreatePrefab("00_Offset_WinLabel", E_H_RESOURCELOAD.E_CURRENTSCENE,
                     "Info/CenterLeft_Offset(WinLabel)", -1, string.Empty, string.Empty);
        }
        
      
	}
	
	public override void Exit()
	{
        if (ServerFunction.I.UseNetwork)
        {

           
        }
		
	}

	
	public override string GetClassName()
	{
		return "HResultScene";
	}


	
}
