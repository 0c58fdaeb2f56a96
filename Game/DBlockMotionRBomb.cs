using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Rainbow bomb state: picks a random colour, marks every idle block of that colour, fires a
/// missile at each, then pops them all.
/// </summary>
public class DBlockMotionRBomb : CState
{
    private DBlockMotionMng cMng  = null;

    // 알파값을 조정하는 변수
    private float fAlpha;
    private float MotionChangeDelay = 0.4f;

    // 팡을 시작하고 주위 객체들을 찾을 수 있게 리스트에 담을 객체들
    private List<DBlockMotionMng> SameColorObject;

    // 특정 시점에 수행할 루틴
    // 레인보우 블럭은 사라지기 때문에 원래 위치로 돌아가야 하기때문에
    Vector3 vPos;
    Vector3 vScale;

    private float MotionChangeDelayCheck;
    private bool IsDelayTimeCheck;

    public GameObject RainbowMissileGam;

    private Transform ParentTransform;

	/// <summary>
	/// Start this instance.
	/// </summary>
	public void Start()
    {
        cMng = GetComponent<DBlockMotionMng>();
        if (null == cMng)
        {
            return;
        }

        SameColorObject = new List< DBlockMotionMng >();

        vPos = Vector3.one;
        vScale = Vector3.one * 20;
	}
	
	/// <summary>
    /// 상태 진입시 수행할 루틴
    /// </summary>
    public override void Enter()
    {
        // null 체크   
        if (null == cMng)
        {
            Debug.Log("Mng == null => [DBlockMotionRBomb.cs : Enter() ]");
            return;
        }

        SameColorObject.Clear();

        int ObjectIndex = 0;
        int nStartIndex = Random.Range(0, 5);
        int nTryCount = 0;

        // Retries with another colour until at least one idle block matches; each of colours 0 to 4
        // is tried at most once.
        do
        {
            ObjectIndex = (nStartIndex + nTryCount) % 5;

            // Rows 1 to 6 and columns 0 to 6 form the playable grid; row 0 is the spawn row.
            for( int i = 1; i < 7; ++i)
            {
                for( int j = 0; j < 7; ++j)
                {
                    // Only blocks with key state 0 are taken, so blocks already moving or popping
                    // are left out.
                    if ( DObjectCtrlMng.I.BlockObjectArray[ i, j].m_nObjectIndex == ObjectIndex && DObjectCtrlMng.I.BlockObjectArray[i,j].nCurKeyStateNum == 0)
                    {
                        DObjectCtrlMng.I.BlockObjectArray[i, j].SelectSprite.enabled = false;
                        SameColorObject.Add(DObjectCtrlMng.I.BlockObjectArray[i, j]);

                        CreateRainbowMissile(DObjectCtrlMng.I.BlockObjectArray[i,j].transform.localPosition);
                    }
                    else
                    {
                        // Non-matching blocks get a dark overlay sprite so the chosen colour
                        // stands out.
                        DObjectCtrlMng.I.BlockObjectArray[i, j].SelectSprite.enabled = true;
                        DObjectCtrlMng.I.BlockObjectArray[i, j].SelectSprite.transform.localScale = cMng.vScale;
                        DObjectCtrlMng.I.BlockObjectArray[i, j].SelectSprite.spriteName = "Block_AlphaBlack1";
                    }
                }
            }

       } while (SameColorObject.Count == 0 && ++nTryCount < 5); 

        DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_RAINBOWBOMB);

        DObjectCtrlMng.I.nObjectCount = SameColorObject.Count;
        

        // Touch input, block flow and the game timer stay stopped until Exit restores them.
        DObjectCtrlMng.I.bIsTouchTime = false;
        DObjectCtrlMng.I.bIsFlowTime = false;
        IsDelayTimeCheck = false;

        DGameTimer.I.Pause();

        fAlpha = 1.0f;

        MotionChangeDelayCheck = Time.time;
    }

    // 상태 실행 메서드, 존재하지 않아도 상관 없음
    public override void Execute(float fDt)
    {
        // null 체크   
        if (null == cMng)
        {
            Debug.Log("Mng == null => [DBlockMotionRBomb.cs : Execute() ]");
            return;
        }

        // 현재 이 객체는 가만히 있어야 하기때문에 만약 이동해서 선택한 객체가 들어오면
        // 이 객체의 KeyStates 값을 0으로 바꾸어줌
        // 만약 이객체가 이전 위치로 복귀 해야 한다면 KeyStates = 0인 Move 상태로 빠진다

        if (Time.time - MotionChangeDelayCheck >= MotionChangeDelay && false == IsDelayTimeCheck)
        {
            for (int i = 0; i < SameColorObject.Count; ++i)
            {
                SameColorObject[i].pnKeyStates[3] = 1;
                SameColorObject[i].PangEffect = 3;
            }
            IsDelayTimeCheck = true;
        }
        else if (IsDelayTimeCheck && Time.time - MotionChangeDelayCheck >= MotionChangeDelay + 0.5f)
        {
            cMng.pnKeyStates[6] = 0;
            cMng.pnKeyStates[3] = 1;
        }
    }

    // 상태를 벗어날 떄 수행할 메서드
    public override void Exit()
    {
        // null 체크   
        if (null == cMng)
        {
            Debug.Log("Mng == null => [DBlockMotionRBomb.cs : Exit() ]");
            return;
        }

        // Score grows with the square of the count: 5 blocks with NormalPerScore 10 gives 5 * 5 *
        // 10 = 250.
        DObjectCtrlMng.I.SetScore( SameColorObject.Count * (SameColorObject.Count * DObjectCtrlMng.I.NormalPerScore) );

        // 이 객체의 위치를 원래 위치로 변경한다
        DObjectCtrlMng.I.DBlockHaveIndex[cMng.m_nYIndex, cMng.m_nXIndex] = false;
        DObjectCtrlMng.I.SetBlockMng( 0, cMng.m_nXIndex, cMng);

        // SpriteName 변경
        cMng.SetObject(UnityEngine.Random.Range(0, 5));

        cMng.BlockSprite.alpha = 1.0f;

        cMng.m_nYIndex = 0;


        vPos.x = DObjectCtrlMng.I.XSpawnPos[cMng.m_nXIndex];
        vPos.y = DObjectCtrlMng.I.YSpawnPos[0];
        vPos.z = -1.0f;

        transform.localPosition = vPos;
        DObjectCtrlMng.I.bIsFlowTime = true;
        DObjectCtrlMng.I.bIsItemUse = false;

        DGameTimer.I.Resume();

        // Hides the overlays set in Enter and switches them back to the other overlay sprite.
        for (int i = 1; i < 7; ++i)
        {
            for (int j = 0; j < 7; ++j)
            {
                DObjectCtrlMng.I.BlockObjectArray[i, j].SelectSprite.enabled = false;
                DObjectCtrlMng.I.BlockObjectArray[i, j].SelectSprite.transform.localScale = cMng.vScale;
                DObjectCtrlMng.I.BlockObjectArray[i, j].SelectSprite.spriteName = "Block_AlphaBlack3";
            }
        }

        // Restarts the combo window from the current timer value, so time spent in the bomb does
        // not break the combo.
        DObjectCtrlMng.I.m_fComboFailTimeCheck = DGameTimer.I.fTimeValue;
        DAdvSceneMng.I.WaveAnimation.Play();
    }

    // 클래스의 이름을 반환
    public override string GetClassName()
    {
        return "DBlockMotionRBomb";
    }
	
	// 레인보우 미사일
    public void CreateRainbowMissile(Vector3 TargetPos)
    {
        GameObject cObject = (GameObject)Instantiate(RainbowMissileGam, Vector3.zero, Quaternion.identity);

        cObject.transform.parent = transform.parent;
        cObject.transform.localPosition = transform.localPosition;
        cObject.transform.localScale = vScale;

        cObject.GetComponent<DRainbowMissileMove>().SetMove(TargetPos);
    }

}
