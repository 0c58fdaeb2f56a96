/*
 * Picks the map for the room at Start based on the game mode and shows its label and sprite.
 */
using UnityEngine;

public class JSetMap : MonoBehaviour 
{
    public HSetLabel MapLabel;
    public UISprite MapSprite;

    public int MapNum = 0;

	// Use this for initialization
	void Start () 
    {
        switch (Mng.I.MeUserInfo.GameMode)
        {
            case E_J_GAMEMODE.E_J_GAMEMODE_BATTLE:
                    // Battle mode picks a random map from 0 to 5, because the int Range excludes
                    // its upper bound, and saves it to the room info. User battle reuses the
                    // stored number. Other modes set no map.
                    MapNum = Random.Range(0, 6);
                    Mng.I.MeUserInfo.cRoomInfo.nMapNum = MapNum;
                    SetMap();
                break;
            case E_J_GAMEMODE.E_J_GAMEMODE_USERBATTLE:
                    MapNum = Mng.I.MeUserInfo.cRoomInfo.nMapNum;
                    SetMap();
                break;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void SetMap()
    {
        MapLabel.nTextNum = MapNum;
        // For example, map 3 gives the sprite name "map3".
        MapSprite.spriteName = "map" + MapNum;
    }
}
