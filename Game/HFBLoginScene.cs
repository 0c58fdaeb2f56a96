/*
 * State for the login step: Enter builds the login prefab under the popup anchor in the current
 * scene, and Execute and Exit do nothing.
 */
using UnityEngine;

public class HFBLoginScene : State
{
	public UnityEngine.GameObject tempButton;
	
	public HFBLoginScene()
	: base()
	{
		
	}
	
	public override void Enter()
	{
		HPrefabMng.I.CreatePrefab("PopupOffset_I", E_H_RESOURCELOAD.E_CURRENTSCENE, "HFaceBookLoginPrefab", -1, string.Empty, string.Empty);
		// Orientation is forced to landscape first, then released to auto-rotation.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Screen.orientation = ScreenOrientation.AutoRotation;
	}
	
	public override void Execute(float fDt)
	{
	}
	
	public override void Exit()
	{
	}
	
	public override string GetClassName()
	{
		return "FBLoginScene";
	}
}
