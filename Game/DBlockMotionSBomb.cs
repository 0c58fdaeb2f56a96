using UnityEngine;

/// <summary>
/// Super bomb state: pops the six neighbours, then 0.1 s later the twelve cells of the outer ring,
/// then after 0.3 s leaves through key state 5.
/// </summary>
public class DBlockMotionSBomb : CState
{

    // 상태함수를 실행시키는 객체
    private DBlockMotionMng cMng  = null;

    private float BombDelay = 0.1f;
    private float BombDelayCheck;

    // 주위 자신과 충돌되는 객체들을 찾아서 체크
    private int Distance;
    // 짝수 줄인지 홀수 줄인지
    private int YLineIndex;
    // 팡이 터진 횟수
    private int BombCount;

    // 특정 시점에 수행할 루틴
    // 블럭이 터졌기 때문에 원래 위치로 돌아가야 하기때문에
    Vector3 vPos;

    // 팡됐을 때 점수 연산하기 위해
    public int nObjectCount;

    // 짝수 줄일 때는 홀수 줄의 인덱스를 확인한다
    //   X        X
    //     X X
    //   X O X
    //     X X
    //   X    X 
    POINT[,,] BombIndex = new POINT[2,3,6]
    { 
            // 짝수 줄인 경우 에는 홀수 줄의 인덱스를 본다
            // ..2번째에서는 거리가 1인 객체만을 확인
        {
            { new POINT(0 ,-1), new POINT(-1 , 0), new POINT(-1, 1), new POINT(0, 1), new POINT(1, 1), new POINT(1, 0) },
            { new POINT(0 ,-1), new POINT(-1 , 0), new POINT(-2, -1), new POINT(-2, 0), new POINT(-2, 1), new POINT(-1, 2) }  ,
            { new POINT(0 , 2), new POINT(1, 2), new POINT(2, 1),  new POINT(2, 0),  new POINT(2, -1), new POINT(1,  0) } 
        },
            // 홀수 줄인 경우에는 짝수 줄의 인덱스를 본다
        {
            { new POINT(0 ,-1), new POINT(-1 , 0), new POINT(-1, -1), new POINT(0, 1), new POINT(1, -1), new POINT(1, 0) }  ,
            { new POINT(0 ,-1), new POINT(-1 ,-1), new POINT(-2, -1), new POINT(-2, 0), new POINT(-2, 1), new POINT(-1, 1) }  ,
            { new POINT(0 , 2), new POINT(1, 1), new POINT(2, 1),  new POINT(2, 0),  new POINT(2, -1), new POINT(1,  -1) } 
        },
	};

    ///////////////////////////////////////////////
    // 초기화
    public void Start()
    {
        cMng = GetComponent<DBlockMotionMng>();
        if (null == cMng)
        {
            return;
        }

    }

    ///////////////////////////////////////////////
    // 특정 상황시점에 수행할 루틴    
    public override void Enter()
    {
        // null 체크   
        if (null == cMng)
        {
            return;
        }

        DObjectCtrlMng.I.bIsTouchTime = false;
        DObjectCtrlMng.I.bIsFlowTime = false;

        DGameTimer.I.Pause();
        Distance = 0;
        BombDelayCheck = Time.time;
        // Parity comes from the column (X) index, because on this hex grid odd and even columns
        // are shifted against each other.
        YLineIndex = cMng.m_nXIndex % 2;
        BombCount = 0;

        for (int i = 1; i < 7; ++i)
        {
            for (int j = 0; j < 7; ++j)
            {
                DObjectCtrlMng.I.BlockObjectArray[i, j].SelectSprite.enabled = true;
                DObjectCtrlMng.I.BlockObjectArray[i, j].SelectSprite.transform.localScale = cMng.vScale;
                DObjectCtrlMng.I.BlockObjectArray[i, j].SelectSprite.spriteName = "Block_AlphaBlack1";
            }
        }
        
        // Sets the bomb's sprite to a special object index, which also keeps it from matching the
        // colour check below.
        cMng.SetObject(-22);
        // 18 is the most blocks that can be popped: 6 in the inner ring and 12 in the outer ring.
        DObjectCtrlMng.I.nObjectCount = 18;
        
        nObjectCount = 0;
    }

    // 상태 실행 루틴
    public override void Execute(float fDt)
    {
        // null 체크   
        if (null == cMng)
        {
            return;
        }

        // 폭탄이 터지는 딜레이 시간 체크와 거리 체크
        if ( Time.time - BombDelayCheck >= BombDelay && Distance < 2)
        {
            
            // 첫번째가 중심이므로
            if (0 == Distance)
            {
                
                // 주변 원 6개
                for (int i = 0; i < 6; ++i)
                {
                    // 주위에 홀로그램 클래스들을 찾으려면
                    // 이 객체의 좌표를 기준으로 얼만큼 움직여서 찾아야하는 값을
                    //  Left -  X    X
                    //     X X
                    //   X O X
                    //     X X
                    //   X    X 
                    //right - X   X  
                    //2줄에서 좌표를 잡아서 체크
                    //Y  인덱스는 +2 씩 하므로 짝수 줄 홀수 줄 구분
                    // X 의 경우 인덱스가 몇이냐 따라서 홀수 줄, 짝수 줄의 인덱스가 달라지므로
                    // 이 객체의 X 인덱스 값이 짝수줄이면 0
                    // 홀수 줄이면 1이라 가정하고

                    // try catch 는 인덱스 오류 처리용임
                    try
                    {
                        // Only colour blocks 0 to 4 are popped, so other bombs and special blocks
                        // are skipped.
                        if (DObjectCtrlMng.I.BlockObjectArray[cMng.m_nYIndex + BombIndex[YLineIndex, Distance, i].y,
                                                              cMng.m_nXIndex + BombIndex[YLineIndex, Distance, i].x].m_nObjectIndex <  5)
                        {
                            DObjectCtrlMng.I.BlockObjectArray[cMng.m_nYIndex + BombIndex[YLineIndex, Distance, i].y,
                                                              cMng.m_nXIndex + BombIndex[YLineIndex, Distance, i].x].pnKeyStates[3] = 1;
							DObjectCtrlMng.I.BlockObjectArray[cMng.m_nYIndex + BombIndex[YLineIndex, Distance, i].y,
                                                              cMng.m_nXIndex + BombIndex[YLineIndex, Distance, i].x].PangEffect = 1;

                            // 터졌다면 카운트 증가 <- 폭탄도 메인으로 포함해서
                            BombCount++;
                        }
                    }
                    catch
                    {
                        // 별 일 없음
                    }
                }

                DAdvSceneMng.I.WaveAnimation.Play();

            }
            // 두번째는 거리가 있는 객체를 찾아서 팡
            else if (1 == Distance)
            {
                // 확장 6개
                for (int i = 1; i <= 2; ++i)
                {
                    
                    for (int j = 0; j < 6; ++j)
                    {

                        // try catch 는 인덱스 오류 처리용임
                        try
                        {
                            if (DObjectCtrlMng.I.BlockObjectArray[cMng.m_nYIndex + BombIndex[YLineIndex, i, j].y,
                                                              cMng.m_nXIndex + BombIndex[YLineIndex, i, j].x].m_nObjectIndex < 5 )
                            {
                                DObjectCtrlMng.I.BlockObjectArray[cMng.m_nYIndex + BombIndex[YLineIndex, i, j].y,
                                                                  cMng.m_nXIndex + BombIndex[YLineIndex, i, j].x].pnKeyStates[3] = 1;

                                DObjectCtrlMng.I.BlockObjectArray[cMng.m_nYIndex + BombIndex[YLineIndex, i, j].y,
                                                              cMng.m_nXIndex + BombIndex[YLineIndex, i, j].x].PangEffect = 1;

                                // 터졌다면 카운트 증가 <- 폭탄도 메인으로 포함해서
                                BombCount++;
                                
                            }


                        }
                        catch
                        {
                            // 별일 없음
                        }
                    }
                }

            }

            ++Distance;
            BombDelayCheck = Time.time;

        }
         // 상관없는 경우
        else if (2 == Distance && Time.time - BombDelayCheck >= 0.3f)
        {
            // Idle 상태로 변경
            cMng.pnKeyStates[5] = 0;

        }

        
    }

    // 상태 탈출 시 수행할 루틴
    public override void Exit()
    {
        // null 체크   
        if (null == cMng)
        {
            return;
        }

        cMng.BlockSprite.enabled = true;
        // The bomb itself is counted, then the score is the square of the count times
        // NormalPerScore: 7 blocks with 10 each gives 7 * 7 * 10 = 490.
        BombCount++;
        DObjectCtrlMng.I.SetScore(BombCount * (BombCount *DObjectCtrlMng.I.NormalPerScore));
        // 원래 위치로 이동시키고
        // 이후 떨어지도록
        DObjectCtrlMng.I.DBlockHaveIndex[cMng.m_nYIndex, cMng.m_nXIndex] = false;
        DObjectCtrlMng.I.SetBlockMng(0,cMng.m_nXIndex, cMng);

        // SpriteName 변경
        cMng.SetObject(UnityEngine.Random.Range(0, 5));

        cMng.m_nYIndex = 0;

        vPos.x = DObjectCtrlMng.I.XSpawnPos[cMng.m_nXIndex];
        vPos.y = DObjectCtrlMng.I.YSpawnPos[0];
        vPos.z = -1.0f;

        transform.localPosition = vPos;
        DObjectCtrlMng.I.bIsFlowTime = true;
        DObjectCtrlMng.I.bIsItemUse = false;

        DGameTimer.I.Resume();

        for (int i = 1; i < 7; ++i)
        {
            for (int j = 0; j < 7; ++j)
            {
                DObjectCtrlMng.I.BlockObjectArray[i, j].SelectSprite.enabled = false;
                DObjectCtrlMng.I.BlockObjectArray[i, j].SelectSprite.transform.localScale = cMng.vScale;
                DObjectCtrlMng.I.BlockObjectArray[i, j].SelectSprite.spriteName = "Block_AlphaBlack3";
            }
        }


        // Hides the skill sprite and its animation, which mark the block as a bomb.
        cMng.SkillSpriteAnimation.enabled = false;
        cMng.SkillSprite.enabled = false;

        DObjectCtrlMng.I.m_fComboFailTimeCheck = DGameTimer.I.fTimeValue;
    }

    ///////////////////////////////////////////////

    // 클래스의 이름을 반환
    public override string GetClassName()
    {
        return "DBlockMotionSBomb";
    }
}
