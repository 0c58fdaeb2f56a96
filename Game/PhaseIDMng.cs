using UnityEngine;
using System.Collections.Generic;

public class PhaseIDMng : MonoBehaviour {

    public GameObject[] ID;                                    // ID
    public GameObject[] ID_Back;                               // ID백    
    public GameObject NowTurn;                                 // 왔다갔다하는 현재 대상

    private List<GameObject> AllPlayer = new List<GameObject>(); // 모든 플레이어     

	void Start () 
    {       
        int nCount = 0;
        // This copies the turn order so slot index i matches player i.
        for (nCount = 0; nCount < TurnManager.I.GetAllTeamPlayer().Count; nCount++)
        {
            AllPlayer.Add(TurnManager.I.GetAllTeamPlayer()[nCount]);					
        }        

		// 플레이어 접속 갯수만큼 UI 체크		
		nCount = AllPlayer.Count;
        // Unused slots past the player count are hidden. ID and ID_Back must be at least as long
        // as the player list.
        for (; nCount < ID.Length; nCount++)
		{						
            ID[nCount].active = false;
            ID_Back[nCount].SetActiveRecursively(false);
		}        
		
		// 접속 플레이어 닉네임 갱신	
		nCount = 0;
        for (; nCount < AllPlayer.Count; nCount++)
        {            
            // 닉네임 갱신            
            ID[nCount].GetComponent<UILabel>().text = AllPlayer[nCount].GetComponent<UserInfo>().sNickName;
        }   
	}		    

	void Update () {
	}
		
	// TurnManager의 Player를 참조해서 배열 다시짜기
	public void UpdateID()
	{   
		int count = 0;
		// This rebuilds from the turn manager but only hides labels, not ID_Back, for slots that
		// are now unused.
		AllPlayer.Clear();
		for (count = 0; count < TurnManager.I.GetAllTeamPlayer().Count; count++)
		{			
			AllPlayer.Add(TurnManager.I.GetAllTeamPlayer()[count]);                        
		}
        		
		// 플레이어 접속 갯수만큼 UI 체크		
		count = AllPlayer.Count;
        for (; count < ID.Length; count++)
		{
			ID[count].active = false;
		}        
		
		// 접속 플레이어 닉네임 갱신				
		count = 0;
        for (; count < AllPlayer.Count; count++)
        {            
            // 닉네임 갱신            
            ID[count].GetComponent<UILabel>().text = AllPlayer[count].GetComponent<UserInfo>().sNickName;                        
        }        				
	}    	    
			
	// 이동했던 ID를 현재 대상역으로 옮기기
	public void SetPhaseIDMoveInitPos()
    {		
		int count = 0;
        for (count = 0; count < AllPlayer.Count; count++)
        {
            // Each slot's parent must carry PhaseIDMove. This resets its target to where it is
            // now, so no movement is pending.
            ID[count].transform.parent.GetComponent<PhaseIDMove>().SetCurVec3();
        }

        NowTurn.GetComponent<PhaseIDMove>().SetCurVec3();
	}
		
	// 사망 캐릭터 ID 사라지게 하기	
	public void DeletePhaseID(GameObject DeleteGame)
	{
		int DeletePlayerIndex = 0;
		
		// 사망한 플레이어 Index 확인
		int count = 0;
        // If DeleteGame is not in the list, the index stays 0 and the first slot gets pushed out.
        for (count = 0; count < AllPlayer.Count; count++)
		{
            if (AllPlayer[count] == DeleteGame)
			{
				DeletePlayerIndex  = count;
			}
		}
		
		// 사망한 플레이어 ID 밀어내기
		ID[DeletePlayerIndex].transform.parent.GetComponent<PhaseIDMove>().MoveXPos();				
		// 사망한 플레이어 위치 아래에 있는것들 다 한칸씩 위로     
        for (count = DeletePlayerIndex + 1; count < AllPlayer.Count; count++)
		{
            ID[count].transform.parent.GetComponent<PhaseIDMove>().MoveYPos();
		}
	}
			
	// 현재 차례 ID 불르기
	public void NowTurnBGMove()
	{
		// 현재 차례의 캐릭터 이름확인하기 
		string ID_Name = TurnManager.I.GetNowTurn().GetComponent<UserInfo>().sNickName;
		
		// 현재 차례의 해당 캐릭터 찾기
		int count = 0;
		int temp = 0;
        for (count = 0; count < AllPlayer.Count; count++)
		{			
            // The match is on label text. If no name matches, the first slot is used.
            if (ID[count].GetComponent<UILabel>().text == ID_Name)
			{
				temp = count;
				break;				
			}
		}
				
		// NowTurn오브젝트를 해당차례 캐릭터 따라가게 하기		
        NowTurn.GetComponent<PhaseIDMove>().BGMovePos(ID[temp].transform.parent.gameObject);
	}	
}
