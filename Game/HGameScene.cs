/*
 * Scene state that builds the game-screen UI. Enter creates six anchored UI prefabs and Exit
 * destroys them by clone name. Network play uses the "(UB)" variants for four of them, while the
 * top-centre and centre-bottom item panels are shared. Execute does nothing per frame.
 */
using UnityEngine;

public class HGameScene : State {
	
	public override void Enter()
	{
		// Exit tests the same flag, so UseNetwork must not change between Enter and Exit, or the
		// other set of names is destroyed and these panels stay.
		if(ServerFunction.I.UseNetwork == false)
		{
			HPrefabMng.I.CreatePrefab("0_LeftTopIn[GameScene]",			E_H_RESOURCELOAD.E_CURRENTSCENE,	"UI/LeftTop_Offset_GameScene(Info)",								     -1.0f, string.Empty, string.Empty);
			HPrefabMng.I.CreatePrefab("1_TopCenterIn[GameScene]",		E_H_RESOURCELOAD.E_CURRENTSCENE,	"UI/TopCenterIn_Offset_GameScene(Time_Turn_Zoom)",						 -1.0f, string.Empty, string.Empty);
			HPrefabMng.I.CreatePrefab("2_RightTopIn[GameScene]",		E_H_RESOURCELOAD.E_CURRENTSCENE,	"UI/RightTop_Offset_GameScene(Info)",									 -1.0f, string.Empty, string.Empty);
			HPrefabMng.I.CreatePrefab("6_LeftBottomIn[GameScene]",		E_H_RESOURCELOAD.E_CURRENTSCENE,	"UI/LeftBottom_Offset_GameScene(MoveLR)",								 -1.0f, string.Empty, string.Empty);
			HPrefabMng.I.CreatePrefab("7_CenterBottomIn[GameScene]",	E_H_RESOURCELOAD.E_CURRENTSCENE,	"UI/CenterBottom_Offset_GameScene(Item)",								 -1.0f, string.Empty, string.Empty);
			HPrefabMng.I.CreatePrefab("8_RightBottomIn[GameScene]",		E_H_RESOURCELOAD.E_CURRENTSCENE,	"UI/RightBottom_Offset_GameScene(Jump)",								 -1.0f, string.Empty, string.Empty);
		}
		else if (ServerFunction.I.UseNetwork == true)
		{
			HPrefabMng.I.CreatePrefab("0_LeftTopIn[GameScene]",			E_H_RESOURCELOAD.E_CURRENTSCENE,	"UI/LeftTop_Offset_GameScene(Info)(UB)",								 -1.0f, string.Empty, string.Empty);
			HPrefabMng.I.CreatePrefab("1_TopCenterIn[GameScene]",		E_H_RESOURCELOAD.E_CURRENTSCENE,	"UI/TopCenterIn_Offset_GameScene(Time_Turn_Zoom)",						 -1.0f, string.Empty, string.Empty);
			HPrefabMng.I.CreatePrefab("2_RightTopIn[GameScene]",		E_H_RESOURCELOAD.E_CURRENTSCENE,	"UI/RightTop_Offset_GameScene(Info)(UB)",								 -1.0f, string.Empty, string.Empty);
			HPrefabMng.I.CreatePrefab("6_LeftBottomIn[GameScene]",		E_H_RESOURCELOAD.E_CURRENTSCENE,	"UI/LeftBottom_Offset_GameScene(MoveLR)(UB)",							 -1.0f, string.Empty, string.Empty);
			HPrefabMng.I.CreatePrefab("7_CenterBottomIn[GameScene]",	E_H_RESOURCELOAD.E_CURRENTSCENE,	"UI/CenterBottom_Offset_GameScene(Item)",								 -1.0f, string.Empty, string.Empty);
			HPrefabMng.I.CreatePrefab("8_RightBottomIn[GameScene]",		E_H_RESOURCELOAD.E_CURRENTSCENE,	"UI/RightBottom_Offset_GameScene(Jump)(UB)",							 -1.0f, string.Empty, string.Empty);
		}
	}
	
	public override void Execute(float fDt)
	{
		
	}
	
	public override void Exit()
	{
		if(ServerFunction.I.UseNetwork == false)
		{
			// Names are the resource paths with "(Clone)" appended, so a path changed in Enter
			// must be changed here too, or its panel is left behind.
			HPrefabMng.I.DestroyPrefab("UI/LeftTop_Offset_GameScene(Info)(Clone)");
			HPrefabMng.I.DestroyPrefab("UI/TopCenterIn_Offset_GameScene(Time_Turn_Zoom)(Clone)");
			HPrefabMng.I.DestroyPrefab("UI/RightTop_Offset_GameScene(Info)(Clone)");
			HPrefabMng.I.DestroyPrefab("UI/LeftBottom_Offset_GameScene(MoveLR)(Clone)");
			HPrefabMng.I.DestroyPrefab("UI/CenterBottom_Offset_GameScene(Item)(Clone)");
			HPrefabMng.I.DestroyPrefab("UI/RightBottom_Offset_GameScene(Jump)(Clone)");
			// Also removes the Die panel, which Enter does not create.
			HPrefabMng.I.DestroyPrefab("UI/CenterBottom_Offset_GameScene(Die)(Clone)");
		}
		else if (ServerFunction.I.UseNetwork == true)
		{
			HPrefabMng.I.DestroyPrefab("UI/LeftTop_Offset_GameScene(Info)(UB)(Clone)");
			HPrefabMng.I.DestroyPrefab("UI/TopCenterIn_Offset_GameScene(Time_Turn_Zoom)(Clone)");
			HPrefabMng.I.DestroyPrefab("UI/RightTop_Offset_GameScene(Info)(UB)(Clone)");
			HPrefabMng.I.DestroyPrefab("UI/LeftBottom_Offset_GameScene(MoveLR)(UB)(Clone)");
			HPrefabMng.I.DestroyPrefab("UI/CenterBottom_Offset_GameScene(Item)(Clone)");
			HPrefabMng.I.DestroyPrefab("UI/RightBottom_Offset_GameScene(Jump)(UB)(Clone)");
			HPrefabMng.I.DestroyPrefab("UI/CenterBottom_Offset_GameScene(Die)(Clone)");
		}
	}
	
	public override string GetClassName()
	{
		// Type name as a string.
		return "HGameScene";
	}
	
}
