/*
 * Moves a missile to a given point in 20 timed steps and then destroys it: SetMove stores the
 * target and per-step offsets, and Update applies one step each time 0.0125 seconds have passed.
 */
using UnityEngine;

public class DRainbowMissileMove : MonoBehaviour 
{
    //목표 지점
    Vector3 TargetPos;

    //각각 이동할 거리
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
        else
        {
            // This branch also runs when SetMove has not been called yet, so SetMove has to come
            // before the missile's first Update or the missile is destroyed at once.
            Destroy(transform.gameObject);
        }
	}

    public void SetMove(Vector3 vPos)
    {
        MissileMoveCount = 0;

        bIsAnimation = true;

        //가까이 붙이기
        vPos.z = -10;
        
        // The target's z is forced to -10, but only x and y are stepped, so the missile keeps its
        // own z.
        TargetPos = vPos;

        m_vPos = transform.localPosition;

        //좌표 벡터 연산
        float fX = TargetPos.x - transform.localPosition.x;
        float fY = TargetPos.y - transform.localPosition.y;

        m_vScale = transform.localScale;

        // With 20 steps, a 200-unit gap gives 10 units per step, and the last step lands on the
        // target's x and y.
        fXMoveValue = fX / (float)nMoveCount;
        fYMoveValue = fY / (float)nMoveCount;

        fDelayTime = 0.25f / (float)nMoveCount;

        fDelayTimeCheck = Time.time;
    }
}
