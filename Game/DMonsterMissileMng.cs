/*
 * Flies a missile from the monster to one board tile and freezes it: SetMove picks the tile and
 * splits the trip into 20 timed steps, Update applies them, and after the last step a type 0
 * missile turns a tile whose index is below 5 into index -20 and plays the frozen sound before the
 * missile destroys itself.
 */
using UnityEngine;

public class DMonsterMissileMng : MonoBehaviour 
{
    //목표 지점
    Vector3 TargetPos;

    //벡터 합 = TargetPos
    Vector3 m_vPos;
    float fXMoveValue;
    float fYMoveValue;
    float fAngle;

    bool bIsAnimation;

    int nMoveCount = 20;
    float fDelayTime = 0.5f;
    float fDelayTimeCheck;

    int MissileMoveCount;

    Vector3 m_vScale;

    /* 
     * 0 == Normal
     * 1 == Zero and Ice
     */
    public int MissileType;
    int nYPos;
    int nXPos;

	// Use this for initialization
	void Start () 
    {
    
	}
	
	// Update is called once per frame
	void Update() 
    {
        if (bIsAnimation && MissileMoveCount < nMoveCount)
        {
            if (Time.time - fDelayTimeCheck > fDelayTime)
            {
                m_vPos.x += fXMoveValue;
                m_vPos.y += fYMoveValue;

                transform.localPosition = m_vPos;

                MissileMoveCount++;
 
                fDelayTimeCheck = Time.time;
            }
        }
        else if(MissileMoveCount >= nMoveCount)
        {
            //얼음 타일에 도착했다면, 타일을 그대로 둔다
            //그렇지 않았다면 얼림!
            //Hp == 3 이상이면 아무런 일 안 일어나도록
            if (MissileType == 0 && DObjectCtrlMng.I.BlockObjectArray[nYPos, nXPos].m_nObjectIndex < 5)
            {
                // A type 1 missile, or a tile with index 5 or more, is left alone and the missile
                // just disappears.
                DObjectCtrlMng.I.BlockObjectArray[nYPos, nXPos].SetObject(-20);
                DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_FROZEN);
            }

            DestroyObject(transform.gameObject);
        }
	}

    /// <summary>
    /// Must be called before any movement; until then both Update branches are skipped.
    /// </summary>
    public void SetMove(int yPos, int xPos)
    {
        MissileMoveCount = 0;

        bIsAnimation = true;

        nYPos = yPos;
        nXPos = xPos;

        TargetPos = DObjectCtrlMng.I.BlockObjectArray[nYPos, nXPos].transform.localPosition;

        m_vPos = transform.localPosition;

        //좌표 벡터 연산
        float fX = TargetPos.x - (-735f);
        float fY = TargetPos.y - (126);

        m_vScale = transform.localScale;

        // Each step is a twentieth of the distance from the fixed point (-735, 126), not from the
        // current position, so the missile lands on the tile only when it starts there.
        fXMoveValue = fX / (float)nMoveCount;
        fYMoveValue = fY / (float)nMoveCount;

        // Steps are 0.25 / 20 = 0.0125 seconds apart, but at most one runs per frame, so at 60
        // frames per second the 20 steps take about a third of a second.
        fDelayTime = 0.25f / (float)nMoveCount;

        fDelayTimeCheck = Time.time;
    }
}
