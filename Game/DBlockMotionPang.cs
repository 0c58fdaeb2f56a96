using UnityEngine;

/// <summary>
/// Pang state of a block: after PangDelay it plays the effect and sound once, then after fDelayTime
/// it clears the key states and returns to Idle.
/// </summary>
public class DBlockMotionPang : CState
{
    private DBlockMotionMng cMng  = null;

    // 특정 시점에 수행할 루틴
    // 오브젝트가 떨어진 이후 원래 위치로 돌아가야 하기때문에
    Vector3 vPos;

    // 블럭이 사라지기 직전 잠시 멈출 시간을  체크
    private float fDelayTimeCheck;
    // 블럭이 팡이 되고부터 사라질 때 까지의 시간
    private float fDelayTime;

    // 팡 이펙트 크기 설정을 위해
    private Vector3 vScale;
    private Vector3 vEulerAngle;

    // 팡 이펙트
    public GameObject NormalPangGam;
    private GameObject NormalPang;

    public GameObject WavePangGam;
    private GameObject WavePang;

    public GameObject SuperPangGam;
    private GameObject SuperPang;

    // 팡 이펙트 발동하고서 딜레이 시간이 넘으면 팡 이펙트 발동시키기 위해
    private bool IsPang = false;
    

	public void Start()
    {
        cMng = GetComponent<DBlockMotionMng>();
        if (null == cMng)
        {
            return;
        }

        // Spawn point at the top of this block's column; Exit moves the block here so it can fall
        // back in.
        vPos.x = DObjectCtrlMng.I.XSpawnPos[cMng.m_nXIndex];
        vPos.y = DObjectCtrlMng.I.YSpawnPos[0];
        vPos.z = -1.0f;

        useGUILayout = false;
    }

	// 상태 진입시에 수행할 루틴
	public override void Enter()
    {
        if (null == cMng)
        {
            return;
        }

        cMng.SelectSprite.enabled = false;        
        fDelayTimeCheck = Time.time;
        IsPang = false;
        vScale = Vector3.zero;
    }

	// 상태 실행 루틴
	public override void Execute(float fDt)
    {
        if (null == cMng)
        {
            return;
        }


        // IsPang makes the effect fire only once per entry; fDelayTimeCheck is then reset to time
        // the wait before Idle.
        if (false == IsPang && Time.time - fDelayTimeCheck >= cMng.PangDelay)
        {         
               // PangEffect = 0 이면 팡, PangEffect = 1이면 슈퍼, PangEffect = 2 는 웨이브
                if (cMng.PangEffect == 0)
                {
                    // 팡됐을 때 팡팡 팡팡 터지는 소리
                    if (!DAdvSceneMng.I.m_bIsFeverMode)
                    {
                        DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_NORMALBOMB);
                        CreateNormalPangEffect();
                    }
                    else
                    {
                        DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_NORMALBOMB);
                        // In fever mode the effect is created by DObjectCtrlMng for the grid cell
                        // instead of the block's own reused NormalPang object.
                        DObjectCtrlMng.I.CreatePangEffect(cMng.m_nYIndex, cMng.m_nXIndex, 0);
                    }
                }
                // PangEffect == 1 은 슈퍼팡
                else if (cMng.PangEffect == 1)
                {
                    DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_SUPERBOMB);
                    CreateSuperPangEffect();
                    cMng.CreatePangMissile();
                }
                // PangEffect == 2는 웨이브
                else if (cMng.PangEffect == 2)
                {
                    DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_WAVEBOMB);

                    CreateWavePangEffect();
                    cMng.CreatePangMissile();
                }
                // PangEffect == 3 은 일반블럭 레인보우 블럭처럼 팡하고사라질때
                else if (cMng.PangEffect == 3)
                {
                    if (!DAdvSceneMng.I.m_bIsFeverMode)
                    {
                        DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_NORMALBOMB);
                        CreateNormalPangEffect();
                    }
                    else
                    {
                        DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_NORMALBOMB);
                        DObjectCtrlMng.I.CreatePangEffect(cMng.m_nYIndex, cMng.m_nXIndex, 0);
                    }
                    // Unlike case 0, case 3 also launches a missile, so rainbow-cleared blocks
                    // behave like bombs here.
                    cMng.CreatePangMissile();
                }
            
            IsPang = true;
            fDelayTimeCheck = Time.time;

        }
        // 터지고서 쉬었다가 키 값 변경
        if (true == IsPang && Time.time - fDelayTimeCheck >= fDelayTime)
        {
           
             // 키 값 초기화
            for (int i = 0; i < cMng.pnKeyStates.Length; ++i)
            {
                // Every key state is cleared so no pending transition survives into Idle.
                cMng.pnKeyStates[i] = 0;
            }

            // Idle 상태로 변경
            cMng.ChangeState(ref cMng.pcStates[0], 0);
        }
    }

    // 상태 벗어날 때 수행할 루틴
    public override void Exit()
    {
        if (null == cMng)
        {
            return;
        }

        // 원래 위치로 이동시키고
        transform.localPosition = vPos;
        // 이후 떨어지도록

        DObjectCtrlMng.I.DBlockCrashCount[cMng.m_nXIndex] += 1;
        // The block is reused: moved to row 0 of its column, given a new random colour 0 to 4, and
        // marked as leaving its old cell.
        DObjectCtrlMng.I.SetBlockMng(0, cMng.m_nXIndex, cMng);
        DObjectCtrlMng.I.DBlockHaveIndex[cMng.m_nYIndex, cMng.m_nXIndex] = false;
        // 터진자리 새로운 블럭으로 채워주기
        cMng.SetObject(Random.Range(0, 5));
        cMng.m_nYIndex = 0;
        // Reset so the next pang of this reused block defaults to the normal effect.
        cMng.PangEffect = 0;

    }

    // 인덱스 에디터 태스트
    int GetIndex(string sString, int YorX)
    {
        char[] arrayString = sString.ToCharArray();
        // Reads one digit character as a number; only works for '0' to '9' and throws when YorX is
        // past the end.
        return (int)(arrayString[YorX] - '0');
    }

    // 클래스의 이름을 반환
    public override string GetClassName()
    {
        return "DBlockMotionPang";
    }

    // 일반 블럭 도형 생성
    public void CreateNormalPangEffect()
    {
        if (null == NormalPang)
        {
            // Each effect object is created lazily once and then reused, so only one of each type
            // exists per block.
            NormalPang = Instantiate(NormalPangGam, Vector3.zero, Quaternion.identity) as GameObject;
        }

        // 큰 객체의 사이즈를 바탕으로 작은 엔진 계산
        vScale.x = 10;
        vScale.y = 10;
        vScale.z = 1;

        NormalPang.transform.parent = cMng.ParentTranfsorm;
        NormalPang.transform.localPosition = transform.localPosition;
        NormalPang.transform.localScale = vScale;
        NormalPang.transform.localEulerAngles = vEulerAngle;
    }

    // 웨이브 블럭 도형 생성
    public void CreateWavePangEffect()
    {

        if (null == WavePang)
        {
            WavePang = Instantiate(WavePangGam, Vector3.zero, Quaternion.identity) as GameObject;
        }

        // 큰 객체의 사이즈를 바탕으로 작은 엔진 계산
        vScale.x = 10;
        vScale.y = 10;
        vScale.z = 1;

        WavePang.transform.parent = cMng.ParentTranfsorm;
        WavePang.transform.localPosition = transform.localPosition;
        WavePang.transform.localScale = vScale;

    }

    // 슈퍼 블럭 도형 생성
    public void CreateSuperPangEffect()
    {
        if (null == SuperPang)
        {
            SuperPang = Instantiate(SuperPangGam, Vector3.zero, Quaternion.identity) as GameObject;
        }

        // 큰 객체의 사이즈를 바탕으로 작은 엔진 계산
        vScale.x = 10;
        vScale.y = 10;
        vScale.z = 1;

        SuperPang.transform.parent = cMng.ParentTranfsorm;
        SuperPang.transform.localPosition = transform.localPosition;
        SuperPang.transform.localScale = vScale;
    }
}
