using UnityEngine;

public class PhaseIDMove : MonoBehaviour {
		
	private Vector3 CurVec3;
	private Vector3 DevVec3;
		
	public float m_fMoveY = 0.0f;		// ID가 위로 올라갈 위치값      
	public float m_fMoveX = 0.0f;		// ID가 날라가는 위치값
    
    private bool bIDMove = false;
    private bool bMoveX = false;

	void Start () {
        
        m_fMoveX = 0.0f;
        m_fMoveY = 0.0f;
        
        CurVec3 = transform.localPosition;
    }	
	
	void Update ()
    {
        if (bIDMove)
        {
            // ID가 위로 올라감
            CurVec3 = Vector3.Lerp(CurVec3, DevVec3, Time.deltaTime * 10.0f);
            transform.localPosition = CurVec3;
        }
    }
        

	public void SetCurVec3()
	{	
		CurVec3 = transform.localPosition;
		DevVec3 = transform.localPosition;	
        bIDMove = true;
	}

	// UI가 위로 올라감	
	public void MoveYPos()
	{
        // A slot that has been pushed out is excluded from any later row moves.
        if (bMoveX == false)
		    DevVec3.y += 29.0f;
	}
		
	// UI가 날라감	
	public void MoveXPos()
	{        
		DevVec3.x += 300.0f;
        bMoveX = true;
	}
		
	// 현재 차례에 표시되는 UI 내려가기	
	public void BGDownMoveYPos()
	{
        if(bMoveX == false)
		    DevVec3.y -= 29.0f;
	}
		
	// 현재 차례에 표시되는 UI 올라가기	
	public void BGUpMoveYPos()
	{
        if (bMoveX == false)
		    DevVec3.y += 29.0f;
	}

	// 현재 차례 표시되는 UI에 플레이어 캐릭터ID 보내주고 그의 자식으로 만들기
	public void BGMovePos(GameObject temp)
	{
		// 현재 차례표시해주는 플레이어 UI의 자식으로 등록하기 
		transform.parent = temp.transform;
				
		// 부모에 맞춰서 로컬 벡터를 정 중앙으로 바꿔주기
		SetCurVec3();
	
		// 로컬상 중앙으로 벡터 놔누기 -> 부모가 정중앙으로 가게됨
		DevVec3 = Vector3.zero;
	}
}
