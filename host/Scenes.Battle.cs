// Does Unity's part for the battle scenes (5_Game, 6_Result): their managers and scene objects.
using UnityEngine;

public static partial class Scenes
{
	static void GameScene()
	{
		Manager<HGameSceneMng>(typeof(HGameScene)).cSceneList = States;
	}

	static void ResultScene()
	{
		Manager<HResultSceneMng>(typeof(HResultScene)).cSceneList = States;
	}
}
