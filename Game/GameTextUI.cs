/*
 * Turns a game text event into a centred UI prefab created from the current scene through
 * HPrefabMng.
 */
using UnityEngine;

public class GameTextUI : MonoBehaviour {	
    void Start () {		    
	}
	
	void Update () {
	}

    /// <summary>
    /// Static, so callers need no instance; turn start, game over and sudden death each load their
    /// own prefab path, and any other E_TEXT_GAME value creates nothing.
    /// </summary>
    public static void GameTextShow(E_TEXT_GAME text)
    {
        switch(text)
        {            
            case E_TEXT_GAME.E_TURN_START:
                HPrefabMng.I.CreatePrefab( "4_CenterIn[GameScene]" , E_H_RESOURCELOAD.E_CURRENTSCENE , "UI/Center_Offset_GameScene(Start)" , -1.0f , "" , "" );
                break;
            case E_TEXT_GAME.E_GAME_OVER_RESULT:
                HPrefabMng.I.CreatePrefab( "4_CenterIn[GameScene]" , E_H_RESOURCELOAD.E_CURRENTSCENE , "UI/Center_Offset_GameScene(GameOver)" , -1.0f , "" , "" );
                break;
            case E_TEXT_GAME.E_SUDDEN_DEATH:
                HPrefabMng.I.CreatePrefab("4_CenterIn[GameScene]", E_H_RESOURCELOAD.E_CURRENTSCENE, "UI/Center_Offset_GameScene(SuddenDeath)", -1.0f, "", "");
                break;
        }
    }
    
}
