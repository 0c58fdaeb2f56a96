/*
 * Plays an intro animation chosen by the loaded scene's name and the player's game mode.
 */
using UnityEngine;

public class JSceneAnimation : MonoBehaviour
{
    E_J_GAMEMODE GameMode;
    Animation ani = null;

	// Use this for initialization
	void Start ()
    {
        // The mode is read once, so a later change in MeUserInfo does not replay anything.
        GameMode = Mng.I.MeUserInfo.GameMode;
        ani = GetComponent<Animation>();

        // Only the 4_Loading and 6_Result scenes play anything here; other scenes, and modes
        // without a case, start no clip.
        if ( Application.loadedLevelName == "4_Loading" )
        {
            switch( GameMode )
            {
                case E_J_GAMEMODE.E_J_GAMEMODE_BATTLE :
                {
                    // The Animation component must hold clips with these names.
                    ani.Play( "JLoading_Battle" );
                    break;
                }
                case E_J_GAMEMODE.E_J_GAMEMODE_ADVENTURE :
                {
                    ani.Play( "JLoading_Adventure" );
                    break;
                }
                case E_J_GAMEMODE.E_J_GAMEMODE_USERBATTLE:
                {
                    ani.Play("JLoading_UserBattle");
                    break;
                }
            }
        }
        else if ( Application.loadedLevelName == "6_Result" )
        {
            switch(GameMode )
            {
                case E_J_GAMEMODE.E_J_GAMEMODE_BATTLE:
                {
                    ani.Play("JResultTotalBattleAni");
                    break;
                }
                case E_J_GAMEMODE.E_J_GAMEMODE_ADVENTURE:
                {
                    ani.Play("JResultTotalAdventureAni");
                    break;
                }
                case E_J_GAMEMODE.E_J_GAMEMODE_USERBATTLE:
                {
                    ani.Play("JResultTotalUserBattleAni");
                    break;
                }
            }
        }
	}
}
