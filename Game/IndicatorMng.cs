/*
 * Shows direction arrows from the local player to every other player during the local player's
 * turn. Update compares TurnManager's current turn with FindMyObject's player and calls Create or
 * Delete. bIndicator records whether arrows exist, so each call happens once per change of turn.
 * Each arrow's IndicatorDir gets one other player as its Target.
 */
using UnityEngine;

public class IndicatorMng : MonoBehaviour {
        
    public GameObject IndicatorGame;    
    public GameObject[] CreateIndicatorGame; // 생성한 화살표    
    public bool bIndicator;
    
    private Vector3 CreatePos; // 생성할 위치벡터

	void Start () {		
        bIndicator = false;
	}
	
	void Update () {
        // Arrows exist only while the turn is updating and it is the local player's turn; in any
        // other state, arrows that are present are removed.
        if(TurnManager.I.GetUpdateTurn())
        {                 
            if (!bIndicator)
            {                
                if (TurnManager.I.GetNowTurn() == FindMyObject.I.MeObject)
                {                    
                    Create();
                }
            }            
            // bIndicator 가 true 이면서 본인 차례가 아닐때 화살표 생성되있는거 다 없애야됨
            else if(bIndicator && TurnManager.I.GetNowTurn() != FindMyObject.I.MeObject)
            {
                Delete();
            }
        }
        else if(!TurnManager.I.GetUpdateTurn() && bIndicator)
        {
            Delete();
        }
	}
        
    private void Create()
    {
        if(!bIndicator)
        {                      
            int count = 0;
            if(FindMyObject.I.UInfo.cRoomInfo.eOneTeam == E_OT.E_ONEPLAY)
            {
                // One arrow per player except the local one, so four players give three arrows;
                // this count relies on the local player being in the list.
                count = TurnManager.I.GetAllTeamPlayer().Count - 1;
                // 생성
                CreateIndicatorGame = new GameObject[count];
                
                for (int i = 0; i < CreateIndicatorGame.Length; i++)
                {
                    CreatePos = FindMyObject.I.MeObject.transform.position;
                    // Arrows start 10 units below the player and are parented to it so they move
                    // with it.
                    CreatePos.y -= 10.0f;
                    CreateIndicatorGame[i] = Instantiate(IndicatorGame, CreatePos, Quaternion.identity) as GameObject;                    
                    CreateIndicatorGame[i].transform.parent = FindMyObject.I.MeObject.transform;
                }
                
                int temp = 0;
                int j = 0;
                // temp counts filled arrows while j walks the player list, skipping the local
                // player, so arrow temp targets the temp-th other player in list order.
                while (temp < count)
                {
                    if (TurnManager.I.GetAllTeamPlayer()[j] != FindMyObject.I.MeObject)
                    {
                        CreateIndicatorGame[temp].GetComponent<IndicatorDir>().Target = TurnManager.I.GetAllTeamPlayer()[j];
                        temp++;
                    }
                    j++;
                }                
            }
            else if(FindMyObject.I.UInfo.cRoomInfo.eOneTeam == E_OT.E_TEAMPLAY)
            {                                        
                // Team play counts red plus blue players minus one, while the loop below takes its
                // targets from the full player list.
                count = TurnManager.I.GetRedTeamPlayer().Count + TurnManager.I.GetBlueTeamPlayer().Count - 1;
                // 생성
                CreateIndicatorGame = new GameObject[count];

                for (int i = 0; i < CreateIndicatorGame.Length; i++)
                {
                    CreatePos = FindMyObject.I.MeObject.transform.position;
                    CreatePos.y -= 10.0f;
                    CreateIndicatorGame[i] = Instantiate(IndicatorGame, CreatePos, Quaternion.identity) as GameObject;
                    // In team play, arrows are parented to the player's MotionState child rather
                    // than to the player root.
                    CreateIndicatorGame[i].transform.parent = FindMyObject.I.MeObject.transform.FindChild("MotionState");
                }
                                
                int temp = 0;
                int k = 0;
                while (temp < count)
                {
                    if (TurnManager.I.GetAllTeamPlayer()[k] != FindMyObject.I.MeObject)
                    {
                        CreateIndicatorGame[temp].GetComponent<IndicatorDir>().Target = TurnManager.I.GetAllTeamPlayer()[k];
                       
                        // Teammates get the blue arrow sprite and are shifted 3 units along local
                        // z; enemies keep the prefab's sprite.
                        if(TurnManager.I.GetAllTeamPlayer()[k].GetComponent<UserInfo>().eTeamColor == Mng.I.MeUserInfo.eTeamColor)
                        {
                            CreateIndicatorGame[temp].GetComponentInChildren<UISprite>().spriteName = "blue arrow";
                            CreateIndicatorGame[temp].transform.Translate(0.0f, 0.0f, 3.0f);
                        }
                        
                        temp++;
                    }
                    k++;
                }                                                                              
            }
        }        
        // This is set outside the guard, so a call in an unmatched room mode still marks arrows as
        // present.
        bIndicator = true;
    }
        
    private void Delete()
    {
        bIndicator = false;
        // Destroys every arrow from the last Create; Update calls this only while bIndicator is
        // true, so the array has been assigned.
        for (int i = 0; i < CreateIndicatorGame.Length; i++)
        {
            DestroyObject(CreateIndicatorGame[i]);
        }        
        CreateIndicatorGame.Initialize();        
    }
}
