/*
 * On click, opens a rank change popup if the current adventure rank is lower than the one saved in
 * player prefs; otherwise loads the adventure scene.
 */
using UnityEngine;

public class DOKBtn : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    private void OnClick()
    {
        
        int iCheck = PlayerPrefs.GetInt("PangMyRank");
        int AdventureMyRank = (int)Mng.I.MeUserInfo.UserTable.adventureRanking;
       
        bool ResultRankInUp = false;
        
        // The collider is turned off first, so a second click cannot start another popup or load.
        GetComponent<BoxCollider>().enabled = false;

        // A smaller rank number counts as a rise: saved 12 and current 8 opens the popup.
        if ( AdventureMyRank < iCheck)
        {
           ResultRankInUp = true;
        }

        if ( ResultRankInUp)
        {

            // Destroys the grandparent object, which holds this button.
            HPrefabMng.I.DestroyPrefab( transform.parent.parent.gameObject );
            HPrefabMng.I.CreatePrefab("PopupOffset_III_Panel", E_H_RESOURCELOAD.E_ADVENTURESCENE, "RankChange/DRankChangePopup", -1, "", string.Empty);

            DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_RANKUPPOPUP);

        }
        else
        {
            HEtcMng.I.LoadLevelAsync("7_Adventure");
        }
    }
}
