/*
 * Runs the block-matching board for one play session as a scene singleton. Awake sizes the arrays,
 * Start spawns the grid of block objects along with pooled drag bars, pop effects and preview
 * labels, and GameStart moves the state machine into play. Each frame Update drives that state
 * machine (ready, playing, time-up, finale, result). A press starts a chain of same-type,
 * hex-adjacent blocks in ClickObjectArray, and a release scores it, flags blocks through their
 * pnKeyStates and, in fever mode, pulls every neighbour in through FeverObjectArray. All points
 * pass through SetScore, and the final total is sent to the server once every remaining special
 * block has been triggered.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// A pair of grid integers. ContinueList stores cells in it as (column, row), and the offset table
/// stores column and row deltas in it.
/// </summary>
public struct POINT
{
    public POINT(int x,int y)
    {
        this.x =  x;
        this.y =  y;   
    }
    public int x;
    public int y;
}

public class DObjectCtrlMng : MonoBehaviour 
{
    //static
    private static DObjectCtrlMng m_Instance = null;
    /// <summary>
    /// Lazy scene singleton. The first read searches the scene with FindObjectOfType and caches the
    /// result. If no instance exists, it logs an error and returns null, so every caller's `I.`
    /// access would then throw.
    /// </summary>
    public static DObjectCtrlMng I
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = FindObjectOfType(typeof(DObjectCtrlMng)) as DObjectCtrlMng;
                if (null == m_Instance)
                {
                    Debug.LogError("Fail to get Manager Instance [DObjectCtrlMng.cs]");
                    return null;
                }
            }

            return m_Instance;
        }
    }

    /// <summary>
    /// The board is 7 columns by 7 rows. The hex-neighbour and continue logic treats row 0 as
    /// outside the playable area and uses rows 1 to 6.
    /// </summary>
    public const int MAX_WIDTH = 7;
    public const int MAX_HEIGHT = 7;

    /// <summary>
    /// Indexed [row, column] and read through GetIndexHaveObject. Because the field is public, its
    /// contents are written outside this class.
    /// </summary>
    public bool[,] DBlockHaveIndex;

    /// <summary>
    /// One entry per column. Update clears all seven back to zero after each resolved chain has run
    /// its neighbour state checks.
    /// </summary>
    public int[] DBlockCrashCount;   // 블럭 터질 때 화면 벗어나는 현상 방지

    /// <summary>
    /// Filled in Start from scene objects named XSpawn1 to XSpawn7 and YSpawn0 to YSpawn6, so the
    /// two arrays use different name offsets.
    /// </summary>
    public   float[] XSpawnPos;          // 블럭이 생성될 x축 좌표 : 200
    public   float[] YSpawnPos;          // 블럭이 생성될 y축 좌표 : 230

    /// <summary>
    /// Indexed [row, column], the reverse of the (x, y) order used by POINT and the block's own
    /// m_nXIndex/m_nYIndex.
    /// </summary>
    public DBlockMotionMng[,] BlockObjectArray = null;     // 게임 블럭 어레이

    /// <summary>
    /// True while a drag chain is being built. Awake sets it true so no press is handled before
    /// Start clears it.
    /// </summary>
    bool   bTouchClick;                 // 터치중인지 확인

    /// <summary>
    /// A ring buffer of 42 pooled effects. CreatePangEffect reuses PangEffectIndex and wraps it
    /// back to 0 after the last slot.
    /// </summary>
    DPangEffect[] PangEffectArray;      // Pang Effetc
    int     PangEffectIndex;            // Pang 순서

    /// <summary>
    /// Holds the current drag chain in order. Its capacity of 49 matches the 7x7 board, and
    /// ClickObjectLength is the live count that release resets to 0.
    /// </summary>
    DBlockMotionMng[] ClickObjectArray; //Touch된 오브젝트를 저장한다.(리커시브)
    int  ClickObjectLength;

    /// <summary>
    /// Neighbours swept into a chain while in fever mode. FeverObjectLength is reset on each press
    /// and when fever ends.
    /// </summary>
    DBlockMotionMng[] FeverObjectArray = null; //Fever모드가 되서 같이 터질 오브젝트를 저장한다.
    int FeverObjectLength = 0;

    /// <summary>
    /// The block type of the first block in a chain. Only blocks with the same m_nObjectIndex can
    /// be appended while dragging.
    /// </summary>
    int SelectedIndex;          // 마우스로 터치된 최초의 선택 인덱스
    int LastObjectIndexX;       // 마우스로 선택된 블럭 순서 번호X
    int LastObjectIndexY;       // 마우스로 선택된 블럭 순서 번호Y

    #region Combo and Fever
    
    public E_D_GAMESTATE  eGameState;

    /// <summary>
    /// The combo expires when more than this many seconds of game timer pass without a scoring
    /// action. Update shortens the window by one second once the combo reaches 15.
    /// </summary>
    public float m_fComboFailTime = 3f;
    public float m_fComboFailTimeCheck;
    /// <summary>
    /// Starts at -1, both in Start and after ComboBreak. This makes the first scoring action raise
    /// it to 0 and earn no combo bonus.
    /// </summary>
    public int   m_nCurCombo;       // 연속 터치 수

    /// <summary>
    /// Offsets the combo sound enum, so each non-fever scoring action plays the next sound after
    /// COMBO0. It resets to 0 on combo break or when fever ends.
    /// </summary>
    public int m_nFeverCombo;       //피버모드 콤보
    public float m_fFeverTIme = 7f;
    private float m_fFeverTimeCheck;//Fever모드 실행시 시간받아온다.

    public UILabel      TimeLabel;

    public UILabel      ScoreLabel;     // Score 
    UnityEngine.Animation     ScoreLabelAni;

    #endregion

    #region Id Rainbow Block

    /// <summary>
    /// Accumulates the number of popped blocks. Each time it reaches 50, Update turns one normal
    /// block into a rainbow block and subtracts 50.
    /// </summary>
    public int m_nRainbowComboCount;    // 레인보우 블록 체크

    public int m_nScore;                // Score

    #endregion

    #region Drag Bar

    // 드래그 바
    private DDragBarSprite[] DragBarSprite = new DDragBarSprite[15];

    // 프리뷰 점수
    private DPreviewLabel[] PreviewLabel = new DPreviewLabel[2];
    /// <summary>
    /// Alternates between 0 and 1 to pick which of the two preview labels shows the next chain
    /// score, so the previous one can finish displaying.
    /// </summary>
    int PreviewUseless;

    #endregion

    #region bInit

    /// <summary>
    /// bIsTouchTime is cleared after a chain is scored and restored by EnableTouch. In Update it
    /// gates only taps on special blocks, not the start of a new chain.
    /// </summary>
    public  bool    bIsFlowTime;       // 타임 차임
    public bool     bIsTouchTime;       // 터치 가능 상태인지 검사
    public bool     bGameInit;          // 게임 초기화 끝나는 시점 검사

    DComboScript m_pAniCombo;

    #endregion

    #region ScorePer

    /// <summary>
    /// Per-action scoring constants. A chain of n blocks scores n*n*NormalPerScore, and each combo
    /// step adds combo*ComboPerScore. KillPerScore and MovePerScore are not read here.
    /// </summary>
    public int NormalPerScore = 20;
    public int ComboPerScore = 100;
    public int KillPerScore = 300;
    public int MovePerScore = 10;

    #endregion

    /// <summary>
    /// Chain blocks plus fever-swept blocks for the last release. This total, not just the chain
    /// length, is what gets squared for the score.
    /// </summary>
    public int nObjectCount;        // 연속으로 터진 갯수

    public bool bIsItemUse;         // 아이템 블럭 사용 여부
    /// <summary>
    /// The score last written to ScoreLabel. Update rebuilds the label only when m_nScore differs
    /// from it.
    /// </summary>
    int CurScore;                   // 화면에 표시된 점수
    /// <summary>
    /// Its parity picks between two drag sounds, so consecutive appended blocks alternate between
    /// them.
    /// </summary>
    int BlockDragSoundNumber;       // 드래그 사운드 순서

    /// <summary>
    /// Special blocks still on the board at time-up. The finale triggers them one at a time,
    /// advancing FinaleIndex every 1.5 seconds.
    /// </summary>
    List<DBlockMotionMng> FinaleList;   // 피날레에 터질 블럭
    float fFinaleDelay;
    int FinaleIndex;
    /// <summary>
    /// Makes the time-up cleanup run only on the first frame of that state. It is cleared again
    /// once the time-up popup closes.
    /// </summary>
    bool bInit;

    /// <summary>
    /// Cells, stored as (column, row), whose block has exactly one matching neighbour. ContinueGame
    /// rebuilds it on each call.
    /// </summary>
    List<POINT> ContinueList = new List<POINT>();

    /// <summary>
    /// Shared buffer for building the score display format, used both in Update and in SetScore
    /// during the finale.
    /// </summary>
    StringBuilder sb = new StringBuilder();

    #region Awake 관련 멤버들

    /// <summary>
    /// Allocates every fixed-size array before Start creates objects into them. Start and later
    /// code index these arrays without null checks.
    /// </summary>
    private void Awake()
    {
        ClickObjectArray = new DBlockMotionMng[49];
        ClickObjectLength = 0;
        FeverObjectArray = new DBlockMotionMng[49];
        FeverObjectLength = 0;
        PangEffectArray = new DPangEffect[42];

        // Created empty here. Start fills rows 0 to 5, and SetBlockMng writes individual cells.
        BlockObjectArray = new DBlockMotionMng[MAX_WIDTH, MAX_HEIGHT];

        DBlockHaveIndex  = new bool[MAX_WIDTH, MAX_HEIGHT];
        DBlockHaveIndex.Initialize();

        XSpawnPos        = new   float[7];
        YSpawnPos        = new   float[7];

        DBlockCrashCount = new int[7];
        for (int idx = 0; idx < DBlockCrashCount.Length; idx++)
        {
            DBlockCrashCount[idx] = 0;
        }

        eGameState = E_D_GAMESTATE.E_D_GAMESTATE_READY;

        // Kept true until the end of Start, so Update ignores presses while the board is still
        // empty.
        bTouchClick = true;                 // 터치중인지 확인                        

        m_nScore = 0;                       // Score

        m_nCurCombo = 0;                    // 연속 터치 수
        m_nFeverCombo = 0;                  //피버모드 콤보

        m_nRainbowComboCount = 0;           // 레인보우 블록 체크

        PreviewUseless = 0;

        BlockDragSoundNumber = 0;

        bIsItemUse = false;

        // Update calls BlockEnable only when this flag is false in the ready state, so setting it
        // true here means nothing is enabled until it is cleared.
        bGameInit = true;

        CurScore = 0;
    }

    #endregion

    #region Start 관련 멤버들

    /// <summary>
    /// Reads spawn coordinates from the scene, creates the grid blocks, UI pieces and pools, then
    /// applies the effects of any items taken before play. The spawn loops must run first because
    /// block placement reads XSpawnPos and YSpawnPos.
    /// </summary>
    private void Start()
    {
        #region 그룹 번호별 Y값 세팅

        // 블럭 출현 좌표 설정
        for (int i = 0; i < XSpawnPos.Length; i++)
        {
            // Column i reads object "XSpawn(i+1)", while the Y loop below reads "YSpawn(i)".
            XSpawnPos[i] = GameObject.Find("XSpawn" + (i + 1)).transform.localPosition.x;
        }
        // 블럭 출현 좌표 설정
        for (int i = 0; i < YSpawnPos.Length; i++)
        {
            YSpawnPos[i] = GameObject.Find("YSpawn" + i).transform.localPosition.y;
        }

        #endregion

        #region 오브젝트설졍

        Vector3 aVec3 = Vector3.zero;
        Vector3 aScaleVec3 = Vector3.one;

        // Fills rows 0 to 5 only. Every block starts at the first spawn height with m_nYIndex 0,
        // whatever its row slot is.
        for (int yPos = 0; yPos < 6; yPos++)
        {
            for (int xPos = 0; xPos < 7; xPos++)
            {
                aVec3.x = XSpawnPos[xPos];
                aVec3.y = YSpawnPos[0];
                aVec3.z = -5f;

                aScaleVec3.x = 1.1f;
                aScaleVec3.y = 1.1f;

                // The object name is the row digit followed by the column digit, for example
                // "35BlockObject" for row 3, column 5. GetIndex later reads those two characters
                // back.
                DBlockMotionMng aMng = HPrefabMng.I.CreatePrefab("BlockObject", E_H_RESOURCELOAD.E_ADVENTURESCENE, "DBlockObject", aVec3, aScaleVec3, yPos + "" + xPos + "BlockObject").GetComponent<DBlockMotionMng>();
                aMng.m_nXIndex = xPos;
                aMng.m_nYIndex = 0;

                // Random.Range with int bounds excludes the upper bound, so starting blocks are
                // normal types 0 to 4. Types 5 to 7 are the special blocks.
                aMng.SetObject(UnityEngine.Random.Range(0, 5));

                // Blocks stay disabled until BlockEnable turns them on in the ready state.
                aMng.enabled = false;

                BlockObjectArray[yPos, xPos] = aMng;
            }
        }

        bTouchClick = false;            // 터치중인지 확인                        

        // Starts the combo at -1 so the first scoring action brings it to 0.
        m_nCurCombo = -1;               // 연속 터치 수
        m_nFeverCombo = 0;

        m_nScore = 0;                   // Score

        TimeLabel = GameObject.Find("TimeLabel").GetComponent<UILabel>();

        aVec3.x = -750.0f;
        aVec3.y = -100.0f;
        aVec3.z = -10f;
        aScaleVec3.x = 1f;
        aScaleVec3.y = 1f;
        m_pAniCombo = HPrefabMng.I.CreatePrefab("UIAnchor", E_H_RESOURCELOAD.E_ADVENTURESCENE, "UI/DComboUI", aVec3, aScaleVec3, "DComboUI").GetComponent<DComboScript>();

        ScoreLabel = GameObject.Find("ScoreLabel").GetComponent<UILabel>();
        ScoreLabelAni = GameObject.Find("ScoreLabel").GetComponent<UnityEngine.Animation>();

        // 드래그 바 프리팹을 만든다.
        for (int i = 0; i < DragBarSprite.Length; i++)
        {
            // A pool of 15 drag bars, one per link between consecutive chain blocks.
            // DragBarSetting uses slot count-2 for each new link.
            DragBarSprite[i] = HPrefabMng.I.CreatePrefab("DragBarLayout", E_H_RESOURCELOAD.E_ADVENTURESCENE, "DDragBarSprite", -1f, "DragBarSprite" + i).transform.GetComponent<DDragBarSprite>();
            DragBarSprite[i].enabled = false;
        }

        // Pang Effect 초기화
        Vector3 vPangEffectPos = new Vector3(0f, 0f, -1f);
        Vector3 vPangScale = Vector3.one * .5f;

        // A pool of 42 pop effects, all created disabled and reused in rotation by
        // CreatePangEffect.
        for (int i = 0; i < PangEffectArray.Length; i++)
        {
            PangEffectArray[i] = HPrefabMng.I.CreatePrefab("BlockPosObject", E_H_RESOURCELOAD.E_ADVENTURESCENE, "DPangEffect", vPangEffectPos, vPangScale, "DPangEffect" + i).transform.GetComponent<DPangEffect>();
            PangEffectArray[i].enabled = false;
        }

        // 프리뷰 점수 초기화
        PreviewLabel[0] = HPrefabMng.I.CreatePrefab("DragBarLayout", E_H_RESOURCELOAD.E_ADVENTURESCENE, "DPreviewScore", -1f, "PreviewScore0").transform.GetComponent<DPreviewLabel>();
        PreviewLabel[1] = HPrefabMng.I.CreatePrefab("DragBarLayout", E_H_RESOURCELOAD.E_ADVENTURESCENE, "DPreviewScore", -1f, "PreviewScore1").transform.GetComponent<DPreviewLabel>();

        bIsFlowTime = true;        // 타임 차임
        bIsTouchTime = true;       // 터치 가능 상태인지 검사

        #endregion

        #region 선택된 의상 사용시

        // The rainbow item places three rainbow blocks at random, in columns 1 to 6 and rows 0 to
        // 5.
        if (DTakeItem.bTakeRainbowBlock)
        {
            for (int nCount = 0; nCount < 3; nCount++)
            {
                int xIndex = UnityEngine.Random.Range(1, 7);
                int yIndex = UnityEngine.Random.Range(0, 6);

                if (BlockObjectArray[yIndex, xIndex].m_nObjectIndex != 7)
                {
                    BlockObjectArray[yIndex, xIndex].SetObject(7);
                }
                else
                {
                    // Decrementing the counter retries when the chosen cell is already a rainbow,
                    // so three distinct cells get converted.
                    nCount--;
                }
            }
        }

        // The long-combo item raises m_fFeverTIme from 7 to 10 seconds.
        if (DTakeItem.bTakeLongCombo)
        {
            m_fFeverTIme = 10f;
        }

        // The fever-start item presets the fever combo counter to 10, which also shifts the first
        // combo sound up by ten.
        if (DTakeItem.bTakeFeverStart)
        {
            m_nFeverCombo = 10;
        }

        #endregion
    }

    /// <summary>
    /// Hex neighbour offsets as (column, row) deltas. Row 0 is for even columns and row 1 is for
    /// odd columns. The first six entries are the neighbours and the seventh (0,0) is the cell
    /// itself. Callers loop over only the first six.
    /// </summary>
    POINT[,] Fuck = new POINT[2, 7]{
    {new POINT(0,-1), new POINT(-1,0), new POINT(-1,1), new POINT(0,1), new POINT(1,1), new POINT(1,0),new POINT(0,0)},
    {new POINT(0,-1), new POINT(-1,0), new POINT(-1,-1), new POINT(0,1), new POINT(1,-1), new POINT(1,0), new POINT(0,0)}};

    #endregion

    #region OnDestroy 관련 멤버들

    /// <summary>
    /// Drops the array references and asks the prefab manager to destroy everything it created,
    /// including the blocks and pools made in Start.
    /// </summary>
    private void OnDestroy()
    {
        ClickObjectArray = null;
        FeverObjectArray = null;
        BlockObjectArray = null;
        PangEffectArray = null;
        DBlockHaveIndex = null;
        XSpawnPos = null;
        YSpawnPos = null;
        DBlockCrashCount = null;
        DragBarSprite = null;
        PreviewLabel = null;

        HPrefabMng.I.DestroyPrefabs();
    }

    #endregion

    #region Game Control 관련 멤버들

    /// <summary>
    /// Once per frame, advances the game state machine. In play it refreshes the time and score
    /// labels, checks combo expiry and the rainbow threshold, then handles exactly one of press,
    /// release or drag. Time-up, finale and result follow in order.
    /// </summary>
    private void Update()
    {
        if (eGameState == E_D_GAMESTATE.E_D_GAMESTATE_READY)        // 준비상태
        {
            // Runs BlockEnable once when the ready state sees bGameInit false, then sets it back
            // so this does not repeat.
            if (!bGameInit)
            {
                BlockEnable();
                bGameInit = true;
            }
        }
        else
        {
                        
            // Play logic is skipped entirely while the game timer is paused, so input, combo
            // expiry and label updates all freeze together.
            if (eGameState == E_D_GAMESTATE.E_D_GAMESTATE_GAMEING && !DGameTimer.I.m_bIsTimerPause)          // 게임중
            {
                //남아있는 시간을 보여준다.
                TimeLabel.text = ((int)DGameTimer.I.fTimeValue).ToString();
                // Builds a custom numeric format of one '0' per score digit with commas inserted,
                // so ToString prints the score with group separators.
                if(CurScore != m_nScore)
                {
                    sb.Remove(0, sb.Length);
                    int nScoreSize = m_nScore.ToString().Length;
                    for (int nRestCount = 0; nRestCount < nScoreSize; nRestCount++)
                    {
                        // Trace for 12345, which has five digits: after the loop the buffer holds
                        // "0,000,0", and ToString renders "12,345".
                        sb.Insert(0, "0");
                        if (nRestCount % 3 == 0)
                        {
                            sb.Insert(0, ",");
                        }
                    }
                    ScoreLabel.text = m_nScore.ToString(sb.ToString());
                    CurScore = m_nScore;
                }

                // When the timer stops, the state switches to time-up and the rest of this frame's
                // play handling is skipped.
                if (!DGameTimer.I.m_bIsTimerOn)
                {
                    eGameState = E_D_GAMESTATE.E_D_GAMESTATE_TIMEUP;
                    return;
                }

                // The division is integer, so ComboTime is 0 for combos below 15 and 1 at 15 or
                // more.
                int nComboCount = m_nCurCombo >= 15 ? 15:m_nCurCombo;
                float ComboTime = nComboCount / 15;
                
                // fTimeValue is the remaining time shown on TimeLabel, so this difference is the
                // time since the last scoring action. For example, a check at 50.0 with the timer
                // at 47.0 gives 3.0, which reaches the 3-second window and breaks the combo.
                if (m_fComboFailTimeCheck - DGameTimer.I.fTimeValue >= m_fComboFailTime-ComboTime)
                {
                    ComboBreak();
                }

                // The first index is drawn from 1 to 6 and the second from 0 to 6. The loop keeps
                // drawing until it lands on a normal block (type below 5).
                if (m_nRainbowComboCount >= 50)
                {
                    int Rx;
                    int Ry;
                    while (true)
                    {
                        Rx = UnityEngine.Random.Range(1, 7);
                        Ry = UnityEngine.Random.Range(0, 7);
                        if(BlockObjectArray[Rx,Ry].m_nObjectIndex < 5)
                            break;
                    }

                    BlockObjectArray[Rx, Ry].SetObject(7);
                    DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_SPECIAL);
                    m_nRainbowComboCount -= 50;
                }

                // 마우스 체크 되었을 때, 점수 체크
                if (Input.GetMouseButtonDown(0) && !bTouchClick)
                {
                    // Each press clears the counters from the previous release.
                    nObjectCount = 0;
                    FeverObjectLength = 0;
                    Ray aRay = UnityEngine.Camera.mainCamera.ScreenPointToRay(Input.mousePosition);

                    RaycastHit aHit;

                    // Only colliders on the "ObjectTile" layer are hit. A miss leaves no chain
                    // started.
                    if (Physics.Raycast(aRay, out aHit, Mathf.Infinity, 1 << LayerMask.NameToLayer("ObjectTile")))
                    {
                        BlockDragSoundNumber = 0;

                        // Row and column come from the first two characters of the hit collider's
                        // name.
                        LastObjectIndexY = GetIndex(aHit.collider.name, 0); // 선택된 오브젝트
                        LastObjectIndexX = GetIndex(aHit.collider.name, 1);

                        // 마우스로 체크된 최초의 오브젝트인덱스를 검사하고 마지막 인덱스를
                        // 수집하는 용도일 때 체크하고 있는 아이템과 수집 오브젝트 단계가
                        // 맞지않다면, 터치 슬립한다.
                        //       수집 인덱스     오브젝트 인덱스     진행유무
                        // 1. 레인보우 블럭 :      7           ==      False
                        // 2. 보석 블럭 :          6           ==      False

                        SelectedIndex = BlockObjectArray[LastObjectIndexY, LastObjectIndexX].m_nObjectIndex;

                        // A block with a nonzero nCurKeyStateNum is treated as busy, and the press
                        // is ignored.
                        if (BlockObjectArray[LastObjectIndexY, LastObjectIndexX].nCurKeyStateNum == 0)
                        {
                            if (BlockObjectArray[LastObjectIndexY, LastObjectIndexX].m_eBlockState == E_D_BLOCK_SPECIAL_STATE.E_D_BLOCK_STATE_NONE)
                            {
                                // A special block is used by a single tap, so no chain starts.
                                // Types 5, 6 and 7 raise pnKeyStates 4, 5 and 6 respectively. This
                                // only happens while bIsTouchTime is set.
                                if (SelectedIndex >= 5 && bIsTouchTime)
                                {
                                    if (SelectedIndex == 5) // 보석
                                        BlockObjectArray[LastObjectIndexY, LastObjectIndexX].pnKeyStates[4] = 1;
                                    else if (SelectedIndex == 6) // 십자 가시
                                        BlockObjectArray[LastObjectIndexY, LastObjectIndexX].pnKeyStates[5] = 1;
                                    else if (SelectedIndex == 7) // 레인보우
                                        BlockObjectArray[LastObjectIndexY, LastObjectIndexX].pnKeyStates[6] = 1;

                                    bIsItemUse = true;
                                    // A special-block tap counts as a combo step worth
                                    // combo*ComboPerScore and restarts the combo timer.
                                    m_nCurCombo++;
                                    m_pAniCombo.SetCombo(m_nCurCombo);
                                    SetScore(m_nCurCombo * ComboPerScore);
                                    if (!DAdvSceneMng.I.m_bIsFeverMode)
                                    {
                                        DGameSoundManager.PlaySound((E_D_SOUND_GAME)E_D_SOUND_GAME.E_D_SOUND_COMBO0 + m_nFeverCombo);
                                        ++m_nFeverCombo;
                                    }
                                    m_fComboFailTimeCheck = DGameTimer.I.fTimeValue;
                                    // bTouchClick stays false, so the release of this press does
                                    // not go through the chain-scoring branch.
                                    bTouchClick = false;
                                }
                                else if (SelectedIndex < 5)
                                {
                                    // Widens the colliders of every block in rows 1 to 6 of the
                                    // chosen type, to make dragging onto matches easier. The
                                    // release branch sets every radius back to 23.
                                    for (int y = 1; y < MAX_HEIGHT; ++y)
                                    {
                                        for (int x = 0; x < MAX_WIDTH; ++x)
                                        {
                                            if (BlockObjectArray[y, x].m_nObjectIndex == SelectedIndex)
                                            {
                                                BlockObjectArray[y, x].BlockCollider.radius = 35.0f;
                                            }
                                        }
                                    }

                                    BlockObjectArray[LastObjectIndexY, LastObjectIndexX].SelectSprite.enabled = true;

                                    // 렌더러 표출
                                    BlockObjectArray[LastObjectIndexY, LastObjectIndexX].pnKeyStates[1] = 1;

                                    ClickObjectAdd(BlockObjectArray[LastObjectIndexY, LastObjectIndexX]);

                                    int nFeverSound = DAdvSceneMng.I.m_bIsFeverMode ? 1 : 0;
                                    DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_BLOCKDRAG_1_0 + nFeverSound);
                                    ++BlockDragSoundNumber;
                                    
                                    // From here the drag branch appends blocks each frame until
                                    // the button is released.
                                    bTouchClick = true;
                                }
                            }
                        }
                        else
                        {
                            // The press landed on a busy block, so the press is dropped.
                            bTouchClick = false;
                        }
                    }
                    else
                    {
                        bTouchClick = false;
                    }
                }
                else if (bTouchClick && Input.GetMouseButtonUp(0))
                {
                    // Chains of 3 or more score. Shorter chains only clear their selection
                    // highlights.
                    if (ClickObjectLength >= 3)     // (1-4) 터치된 블럭의 갯수가 3개 이상이면 Click() 점수 체크
                    {
                        // In fever mode, every in-bounds neighbour of each chain block that is not
                        // already in the chain or the fever list is added to FeverObjectArray.
                        if (DAdvSceneMng.I.m_bIsFeverMode)
                        {
                            //해당 블럭 세팅
                            for (int i = 0; i < ClickObjectLength; i++)
                            {
                                int x = ClickObjectArray[i].m_nXIndex;
                                int y = ClickObjectArray[i].m_nYIndex;

                                // ObjectContainCheck returns true for cells outside rows 1 to 6 or
                                // columns 0 to 6. Because && short-circuits, BlockObjectArray is
                                // indexed only for in-range cells.
                                if (!ObjectContainCheck(y - 1, x) && !FeverObjectContain(BlockObjectArray[y - 1, x]))
                                    FeverObjectAdd(BlockObjectArray[y - 1, x]);
                                if (!ObjectContainCheck(y + 1, x) && !FeverObjectContain(BlockObjectArray[y + 1, x]))
                                    FeverObjectAdd(BlockObjectArray[y + 1, x]);
                                if (!ObjectContainCheck(y, x - 1) && !FeverObjectContain(BlockObjectArray[y, x - 1]))
                                    FeverObjectAdd(BlockObjectArray[y, x - 1]);
                                if (!ObjectContainCheck(y, x + 1) && !FeverObjectContain(BlockObjectArray[y, x + 1]))
                                    FeverObjectAdd(BlockObjectArray[y, x + 1]);
                                // Column parity picks the diagonal neighbours: even columns use
                                // the two cells at row+1, and odd columns use row-1, the same as
                                // the offset table.
                                if ((x % 2) == 0)
                                {
                                    if (!ObjectContainCheck(y + 1, x - 1) && !FeverObjectContain(BlockObjectArray[y + 1, x - 1]))
                                        FeverObjectAdd(BlockObjectArray[y + 1, x - 1]);
                                    if (!ObjectContainCheck(y + 1, x + 1) && !FeverObjectContain(BlockObjectArray[y + 1, x + 1]))
                                        FeverObjectAdd(BlockObjectArray[y + 1, x + 1]);
                                    
                                }
                                else if ((x % 2) == 1)
                                {
                                    if (!ObjectContainCheck(y - 1, x - 1) && !FeverObjectContain(BlockObjectArray[y - 1, x - 1]))
                                        FeverObjectAdd(BlockObjectArray[y - 1, x - 1]);
                                    if (!ObjectContainCheck(y - 1, x + 1) && !FeverObjectContain(BlockObjectArray[y - 1, x + 1]))
                                        FeverObjectAdd(BlockObjectArray[y - 1, x + 1]);
                                }
                            }
                        }

                        // 상태를 체크
                        for (int i = 0; i < ClickObjectLength; i++)
                        {
                            int x = ClickObjectArray[i].m_nXIndex;
                            int y = ClickObjectArray[i].m_nYIndex;

                            // Calls StateCheck on all six hex neighbours of each chain block.
                            // Out-of-range cells are skipped inside StateCheck.
                            StateCheck(x, y - 1);
                            StateCheck(x, y + 1);
                            StateCheck(x - 1, y);
                            StateCheck(x + 1, y);
                            if ((x % 2) == 0)
                            {
                                StateCheck(x - 1, y + 1);
                                StateCheck(x + 1, y + 1);
                            }
                            else if ((x % 2) == 1)
                            {
                                StateCheck(x - 1, y - 1);
                                StateCheck(x + 1, y - 1);
                            }
                                
                        }

                        // All seven column counters are reset once the neighbour checks for this
                        // chain are done.
                        for (int i = 0; i < DBlockCrashCount.Length; i++)
                        {
                            DBlockCrashCount[i] = 0;
                        }

                        // Combo 증가
                        nObjectCount = ClickObjectLength + FeverObjectLength;

                        // 터진 블럭이 3개 이상이면, 스페셜 아이템 번호 대입
                        for (int i = 0; i < ClickObjectLength; i++)
                        {
                            // Special Item으로 출력
                            if (i == ClickObjectLength - 1)
                            {
                                // The last block of a chain of 10 or more becomes type 6, and of 7
                                // to 9 becomes type 5. The break leaves that block unpopped,
                                // because the pop flagging below is skipped for it.
                                if (ClickObjectLength >= 10)
                                {
                                    DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_SPECIAL);
                                    ClickObjectArray[i].SetObject(6);
                                    break;
                                }
                                else if (ClickObjectLength >= 7)
                                {
                                    DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_SPECIAL);
                                    ClickObjectArray[i].SetObject(5);
                                    break;
                                }
                            }

                            // 디지몬이면
                            if (ClickObjectArray[i].m_nObjectIndex < 5)
                            {
                                // Outside fever, pops are staggered by chain position. For a
                                // 5-block chain, the block at i=3 waits 0.15/5*2 = 0.06 seconds.
                                // In fever mode every block waits 0.
                                if (DAdvSceneMng.I.m_bIsFeverMode)
                                    ClickObjectArray[i].PangDelay = 0f;
                                else
                                    ClickObjectArray[i].PangDelay = 0.15f / (ClickObjectLength) * (i-1);

                                ClickObjectArray[i].pnKeyStates[3] = 1;
                                // Only chain blocks from the third onward create a pop missile.
                                if (i >= 2)
                                {
                                    ClickObjectArray[i].CreatePangMissile();
                                }
                            }
                        }
                        // Chain blocks and, in fever mode, swept neighbours both count toward the
                        // 50 needed for a new rainbow block.
                        m_nRainbowComboCount += ClickObjectLength;

                        if (DAdvSceneMng.I.m_bIsFeverMode)
                        {
                            for (int i = 0; i < FeverObjectLength; ++i)
                            {
                                // Only normal swept neighbours are popped, with a fixed
                                // 0.05-second delay. Special neighbours stay but still count
                                // toward the rainbow total.
                                if (FeverObjectArray[i].m_nObjectIndex < 5)
                                {
                                    FeverObjectArray[i].PangDelay = 0.05f;
                                    FeverObjectArray[i].pnKeyStates[3] = 1;
                                    FeverObjectArray[i].CreatePangMissile();
                                }
                            }
                            m_nRainbowComboCount += FeverObjectLength;

                            // Fever releases play the wave animation instead of a combo sound and
                            // do not advance m_nFeverCombo.
                            DAdvSceneMng.I.WaveAnimation.Play();
                        }
                        else
                        {
                            // The sound is chosen by offsetting COMBO0 by m_nFeverCombo, and the
                            // counter then moves up by one.
                            DGameSoundManager.PlaySound((E_D_SOUND_GAME)E_D_SOUND_GAME.E_D_SOUND_COMBO0 + m_nFeverCombo);
                            m_nFeverCombo++;
                        }

                        
                        // The total block count is squared. For 4 blocks, 4*4*20 = 320, which
                        // SetScore doubles to 640 in fever mode.
                        int getscore = nObjectCount * (nObjectCount * NormalPerScore);
                       

                      
                        int sum;
                        sum = SetScore(getscore);
                        // The combo bonus is added after the combo goes up. The first chain after
                        // a break goes from -1 to 0 and adds 0, and the next adds 100.
                        m_nCurCombo++;
                        m_pAniCombo.SetCombo(m_nCurCombo);
                        //콤보 * 콤보당 점수

                        //점수를 반영해준다.
                        sum+=SetScore(m_nCurCombo * ComboPerScore);
                        // Shows the actual points added, including any fever doubling, at the last
                        // chain block's position. The next preview then uses the other label.
                        PreviewLabel[PreviewUseless].SetScore(ClickObjectArray[ClickObjectLength - 1].transform.localPosition, sum);
                        PreviewUseless = (PreviewUseless + 1) % 2;

                        m_fComboFailTimeCheck = DGameTimer.I.fTimeValue;
                        // Blocks special-block taps until EnableTouch sets this back.
                        bIsTouchTime = false;
                    }
                    else  // 터치된 블럭이 3개 이하 이면 드래그 바 안보이기
                    {
                        // Chains of 1 or 2 score nothing. Their highlights are turned off and the
                        // blocks stay as they are.
                        for (int i = 0; i < ClickObjectLength; i++)
                        {
                            ClickObjectArray[i].SelectSprite.enabled = false;
                        }
                    }

                    // Drag bars are enabled in slot order, so hiding stops at the first one
                    // already disabled.
                    for (int i = 0; i < DragBarSprite.Length; i++)
                    {
                        if(DragBarSprite[i].enabled == false)
                            break;
                        else
                            DragBarSprite[i].enabled = false;
                    }

                    // Restores the default collider radius for rows 1 to 6 after the press widened
                    // matching blocks to 35.
                    for (int y = 1; y < MAX_HEIGHT; ++y)
                    {
                        for (int x = 0; x < MAX_WIDTH; ++x)
                        {
                            BlockObjectArray[y, x].BlockCollider.radius = 23.0f;
                        }
                    }

                    ClickObjectLength = 0;

                    bTouchClick = false;
                }
                else if (bTouchClick)   // 마우스가 다운 된 동안
                {
                    // While the button is held, each frame raycasts under the pointer and tries to
                    // append the block there to the chain.
                    Ray ray = UnityEngine.Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
                    RaycastHit objTouch;

                    if (Physics.Raycast(ray, out objTouch, Mathf.Infinity, 1 << LayerMask.NameToLayer("ObjectTile")))
                    {
                        int nINdex_y = GetIndex(objTouch.collider.name, 0);
                        int nINdex_x = GetIndex(objTouch.collider.name, 1);

                        // A quick filter: the block must be within one row and one column of the
                        // last chain block. GetCollisionCheck then applies the exact hex
                        // adjacency.
                        if (Mathf.Abs(LastObjectIndexX - nINdex_x) < 2 &&
                            Mathf.Abs(LastObjectIndexY - nINdex_y) < 2)
                        {
                            // 예약된 상태라면 무시
                            if (BlockObjectArray[nINdex_y, nINdex_x].m_eBlockState != E_D_BLOCK_SPECIAL_STATE.E_D_BLOCK_STATE_NONE)
                            {
                                
                            }
                            else
                            {
                                // Requires true hex adjacency to the last appended block and
                                // rejects blocks already in the chain, so a chain never revisits a
                                // cell.
                                if (GetCollisionCheck(nINdex_x, nINdex_y) && !ClickObjectContain(BlockObjectArray[nINdex_y, nINdex_x]))
                                {
                                    if (BlockObjectArray[nINdex_y, nINdex_x].m_nObjectIndex == SelectedIndex)
                                    {
                                        // 새로 터치된 타일 번호 대입
                                        LastObjectIndexY = nINdex_y;
                                        LastObjectIndexX = nINdex_x;

                                        BlockObjectArray[nINdex_y, nINdex_x].SelectSprite.enabled = true;

                                        BlockObjectArray[nINdex_y, nINdex_x].pnKeyStates[1] = 1;
                                        // 터치된 타일 저장
                                        ClickObjectAdd(BlockObjectArray[nINdex_y, nINdex_x]);
                                        // ClickObjectLength is at least 2 here, so DragBarSetting
                                        // draws the link from the previous block to this one.
                                        DragBarSetting(ClickObjectLength);

                                        int nFeverSound = DAdvSceneMng.I.m_bIsFeverMode ? 1 : 0;
                                        // BlockDragSoundNumber % 2 alternates between two drag
                                        // sounds, and fever mode shifts to the next enum entries.
                                        DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_BLOCKDRAG_1_0 + nFeverSound + BlockDragSoundNumber % 2);
                                        ++BlockDragSoundNumber;

                                        if (ClickObjectLength >= 3)        
                                        {
                                            // The preview uses the unmultiplied formula. For a
                                            // 3-block chain, 3*3*20 = 180, and neither fever
                                            // doubling nor the combo bonus is applied.
                                            int pnumber = ClickObjectLength *(ClickObjectLength * NormalPerScore);
                                            PreviewLabel[PreviewUseless].enabled = true;
                                            PreviewLabel[PreviewUseless].SetPreviewScore(ClickObjectArray[ClickObjectLength - 1].transform.localPosition, pnumber);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (eGameState == E_D_GAMESTATE.E_D_GAMESTATE_TIMEUP)
            {
                // Called on every frame spent in the time-up state.
                DAdvSceneMng.I.CreateTimeUpPopup();
                
                // First-frame cleanup: any chain in progress is cleared visually, fever is turned
                // off and the background music stops.
                if (!bInit)
                {
                    for (int i = 0; i < ClickObjectLength; i++)
                    {
                        ClickObjectArray[i].SelectSprite.enabled = false;
                    }

                    for (int i = 0; i < DragBarSprite.Length; i++)
                    {
                        if (DragBarSprite[i].enabled == false)
                            break;
                        else
                            DragBarSprite[i].enabled = false;
                    }

                    for (int i = 0; i < PreviewLabel.Length; i++)
                    {
                        PreviewLabel[i].enabled = false;
                    }

                    bInit = true;
                    SetFever(false);
                    DGameSoundManager.StopBgm();
                }

                // Once the time-up popup is closed, the game either moves to the finale or sends
                // the final score right away.
                if (DAdvSceneMng.I.GetCloseTimeUp())
                {
                    fFinaleDelay = Time.time;
                    FinaleList = new System.Collections.Generic.List<DBlockMotionMng>();
                    FinaleIndex = 0;
                    // Unlike the play loops, this scan includes row 0, so any special block
                    // anywhere on the board joins the finale.
                    for (int y = 0; y < 7; ++y)
                    {
                        for (int x = 0; x < 7; ++x)
                        {
                            if (BlockObjectArray[y, x].m_nObjectIndex >= 5)
                                FinaleList.Add(BlockObjectArray[y, x]);
                        }
                    }

                    // With special blocks left, the finale triggers them one by one. Otherwise the
                    // result is computed and sent here.
                    if (FinaleList.Count > 0)
                    {
                        eGameState = E_D_GAMESTATE.E_D_GAMESTATE_FINALE;
                    }
                    else
                    {
                        // 칭호에 따른 레벨 경험치 추가 
                        float per = DTakeItem.nCharLevel * 0.01f;
                        // Adds 1000 per event step, then a bonus of 1% per character level. For a
                        // score of 5000, EventNumber 3 and level 10: 5000 + 2*1000 = 7000, and
                        // 7000*0.1 = 700, giving 7700.
                        var nresult = m_nScore + (DAdvSceneMng.I.EventNumber - 1) * 1000;
                        float nNumber = nresult * per;
                        #region Score
                        int nExpAdd = nresult + (int)nNumber;
                        m_nScore = nExpAdd;
                        #endregion
                        // Sends the final score to the server, then moves to the result state. The
                        // result callbacks below open the next popup.
                        HEtcMng.I.AdventureRequest.SendAdventureResult(Mng.I.MeUserInfo.UserTable.user.ToString(), DAdvSceneMng.I.TreasureBoxCount, m_nScore, (DAdvSceneMng.I.EventNumber - 1));
                        eGameState = E_D_GAMESTATE.E_D_GAMESTATE_RESULT;
                        FinaleList = null;
                    }
                    // Re-arms the first-frame cleanup for any later entry into the time-up state.
                    bInit = false;
                }
            }
            else if (eGameState == E_D_GAMESTATE.E_D_GAMESTATE_FINALE)
            {
                // Called on every frame spent in the finale state.
                DAdvSceneMng.I.CreateFinalePopup();
                // Each step waits for the finale popup to close and at least 1.5 seconds after the
                // previous step, or after the time-up transition for the first step.
                if (DAdvSceneMng.I.GetCloseFinale() && Time.time - fFinaleDelay >= 1.5f)
                {
                    // Once every listed block has been triggered, the same result computation and
                    // send as the no-finale path runs, and the frame ends.
                    if (FinaleList.Count == FinaleIndex)
                    {
                        eGameState = E_D_GAMESTATE.E_D_GAMESTATE_RESULT;
                        // 칭호에 따른 레벨 경험치 추가 
                        float per = DTakeItem.nCharLevel * 0.01f;
                        var nresult = m_nScore + (DAdvSceneMng.I.EventNumber - 1) * 1000;
                        float nNumber = nresult * per;
                        #region Score
                        int nExpAdd = nresult + (int)nNumber;
                        m_nScore = nExpAdd;
                        #endregion
                        HEtcMng.I.AdventureRequest.SendAdventureResult(Mng.I.MeUserInfo.UserTable.user.ToString(), DAdvSceneMng.I.TreasureBoxCount, m_nScore, (DAdvSceneMng.I.EventNumber - 1));
                        return;
                    }
                    // Types 5, 6 and 7 raise pnKeyStates 4, 5 and 6, the same mapping as a tap
                    // during play.
                    switch (FinaleList[FinaleIndex].m_nObjectIndex)
                    {
                        case 5:
                            FinaleList[FinaleIndex].pnKeyStates[4] = 1;
                            break;
                        case 6:
                            FinaleList[FinaleIndex].pnKeyStates[5] = 1;
                            break;
                        case 7:
                            FinaleList[FinaleIndex].pnKeyStates[6] = 1;
                            break;
                        default:
                            break;
                    }
                    
                    ++FinaleIndex;
                    // Restarts the 1.5-second gap before the next special block is triggered.
                    fFinaleDelay = Time.time;
                }
            }
            else if (eGameState == E_D_GAMESTATE.E_D_GAMESTATE_RESULT)
            {
                
            }
        }
    }

    #endregion

    #region Block List Contain Check 관련 멤버들

    // 이 리스트에 오브젝트가 존재하는지 확인
    bool ClickObjectContain(DBlockMotionMng Mng)
    {
        // A linear scan over only the live part of the chain array. Older entries past
        // ClickObjectLength are ignored.
        for(int i = 0; i < ClickObjectLength; i++)
            if (ClickObjectArray[i] == Mng)
                return true;
        return false;
    }

    /// <summary>
    /// Also counts chain members as present, so the fever sweep never adds a block that is already
    /// in the chain.
    /// </summary>
    bool FeverObjectContain(DBlockMotionMng Mng)
    {
        if (ClickObjectContain(Mng))
            return true;
        for (int i = 0; i < FeverObjectLength; i++)
            if (FeverObjectArray[i] == Mng)
                return true;

        return false;
    }

    // 이 리스트에 오브젝트를 더한다.
    void ClickObjectAdd(DBlockMotionMng Mng)
    {
        // Appends with no capacity check. The 49-slot array matches the board, and
        // ClickObjectContain rejects repeats before each append.
        ClickObjectArray[ClickObjectLength] = Mng;
        ClickObjectLength++;
    }
    void FeverObjectAdd(DBlockMotionMng Mng)
    {
        FeverObjectArray[FeverObjectLength] = Mng;
        FeverObjectLength++;
    }
    #endregion

    #region Pang Effect 관련 멤버들

    /// <summary>
    /// Places the next pooled effect on the block at (nYIndex, nXIndex), sets its effect type and
    /// enables it. After slot 41 the index wraps to 0, reusing the oldest effect.
    /// </summary>
    public void CreatePangEffect(int nYIndex, int nXIndex, int PangIndex)
    {
        PangEffectArray[PangEffectIndex].transform.localPosition = BlockObjectArray[nYIndex,nXIndex].transform.localPosition;

        PangEffectArray[PangEffectIndex].PangEffectIdx = PangIndex;

        PangEffectArray[PangEffectIndex].enabled = true;

        PangEffectIndex++;
        if (PangEffectIndex >= PangEffectArray.Length)
        {
            PangEffectIndex = 0;
        }
    }

    #endregion

    #region Drag Bar 관련 멤버들

    // 드래그 바 출력 정보 설정
    void DragBarSetting(int nCount)
    {
        // The bar for link count-2 sits at the earlier block. Its length is the distance between
        // the two blocks plus 5, and it is rotated to face the newer block.
        DragBarSprite[nCount - 2].transform.localPosition = ClickObjectArray[nCount - 2].transform.localPosition;
        DragBarSprite[nCount - 2].DragBarScale.y = Vector3.Distance(ClickObjectArray[nCount - 2].transform.localPosition, ClickObjectArray[nCount - 1].transform.localPosition) + 5;
        DragBarSprite[nCount - 2].DragBarRotation.z = getAngle(ClickObjectArray[nCount - 1].transform.localPosition, ClickObjectArray[nCount - 2].transform.localPosition);
        DragBarSprite[nCount - 2].enabled = true;
    }

    // 각 계산
    public float getAngle(Vector3 vPos1, Vector3 vPos2)
    {
        // Both deltas are truncated to int before the angle is taken.
        int x = (int)(vPos2.x - vPos1.x);
        int y = (int)(vPos2.y - vPos1.y);

        // With x as the first argument, the angle is measured from the +y axis. The result is
        // converted to degrees and negated, so a delta of (10, 0) gives 90 and returns -90.
        float radianAngle = Mathf.Atan2(x, y);

        float angle = radianAngle * 180 / Mathf.PI;

        angle *= -1f;

        return angle;

    }

    #endregion

    #region Collision 관련 멤버들

    /// <summary>
    /// Makes sure a chain of at least three is possible. If a normal block in rows 1 to 6 has two
    /// or more matching neighbours, it returns with no change. Otherwise it picks a block that has
    /// exactly one match and repaints its neighbours to its type.
    /// </summary>
    public void ContinueGame()
    {
        ContinueList.Clear();
        for (int yPos = 1; yPos < 7; ++yPos)
        {
            for (int xPos = 0; xPos < 7; ++xPos)
            {
                int nINdex = BlockObjectArray[yPos, xPos].m_nObjectIndex;

                // Special blocks are skipped as chain centres.
                if (nINdex >= 5)
                    continue;

                int n = 0;
                for (int Numxy = 0; Numxy < 6; ++Numxy)
                {
                    try
                    {
                        // Neighbours in row 0 are not counted.
                        if ((yPos + Fuck[((xPos % 2)), Numxy].y) == 0)
                            continue;
                        // Neighbours outside the array throw, and the empty catch skips them.
                        // Frozen (ICE) neighbours do not count as matches.
                        if (nINdex == BlockObjectArray[yPos + Fuck[(xPos % 2), Numxy].y, xPos + Fuck[(xPos % 2), Numxy].x].m_nObjectIndex &&
                            BlockObjectArray[yPos + Fuck[(xPos % 2), Numxy].y, xPos + Fuck[(xPos % 2), Numxy].x].m_eBlockState != E_D_BLOCK_SPECIAL_STATE.E_D_BLOCK_STATE_ICE)
                        {
                            n++;
                        }
                    }
                    catch
                    { }
                }
                // Two matching neighbours plus the block itself already form a 3-chain, so no
                // repaint is needed.
                if (n >= 2)
                {
                    return; //계속진행가능
                }
                if (n >= 1)
                    ContinueList.Add(new POINT(xPos, yPos));
            }
        }
        // With no block having even one match, the board is left unchanged.
        if (ContinueList.Count == 0)
            return;
        // Picks candidates at random. Normal neighbours of a different type are repainted to the
        // candidate's type, and matching ones are counted.
        while (true)
        {
            int n = UnityEngine.Random.Range(0, ContinueList.Count);
            int oindex =BlockObjectArray[ContinueList[n].y, ContinueList[n].x].m_nObjectIndex;
            int g = 0;
            for (int Numxy = 0; Numxy < 6; ++Numxy)
            {
                try
                {
                    DBlockMotionMng aNeighbor = BlockObjectArray[ContinueList[n].y + Fuck[(ContinueList[n].x % 2), Numxy].y, ContinueList[n].x + Fuck[(ContinueList[n].x % 2), Numxy].x];
                    if (oindex != aNeighbor.m_nObjectIndex && aNeighbor.m_nObjectIndex < 5)
                    {
                        aNeighbor.SetObject(oindex); //변환시킨다.
                        g++;
                    }
                    else if (oindex == aNeighbor.m_nObjectIndex)
                    {
                        g++;
                    }
                    // Stops as soon as three neighbours match. Out-of-range neighbours throw
                    // before the counter changes and are skipped.
                    if (g >= 3)
                    {
                        return;
                    }
                }
                catch
                { }
            }
        }
    }

    /// <summary>
    /// Reads one digit from the name: index 0 gives the row and index 1 gives the column, so
    /// "35BlockObject" yields 3 and 5. This works because the indices are single digits.
    /// </summary>
    int GetIndex(string sString, int YorX)
    {
        char[] cIndex = sString.ToCharArray();
        return cIndex[YorX] - '0';
    }

    /// <summary>
    /// Out-of-range cells are ignored. Any exception from the block's own StateCheck is caught and
    /// logged with the cell position.
    /// </summary>
    void StateCheck(int XIndex, int YIndex)
    {
        if (ObjectContainCheck(YIndex, XIndex))
        { 
                return;
        }

        try
        {
            BlockObjectArray[YIndex, XIndex].StateCheck();
        }
        catch
        {
            Debug.Log("StateCheck TryCatch => " + YIndex + " : " + XIndex);
        }
    }
    /// <summary>
    /// Returns true when the cell is outside the playable area (row 0, rows past 6, or columns
    /// outside 0 to 6) and false inside it. For example, (0, 3) returns true.
    /// </summary>
    bool ObjectContainCheck(int YIndex, int XIndex)
    {
        if (XIndex > -1 && XIndex < MAX_WIDTH && YIndex > 0 && YIndex < MAX_HEIGHT)
            return false;
        else
            return true;
    }
    /// <summary>
    /// Returns whether (XLine, YLine) is one of the six hex neighbours of the last chain block. The
    /// table row is picked by that block's column parity, and the (0,0) entry is excluded.
    /// </summary>
    bool GetCollisionCheck(int XLine, int YLine)
    {
        if (LastObjectIndexX % 2 == 0)
        {
            for (int i = 0; i < 6; i++)
            {
                if(XLine == LastObjectIndexX + Fuck[0,i].x &&
                   YLine == LastObjectIndexY + Fuck[0,i].y)
                return true;
            }
            return false;
        }
        else
        {
            for (int i = 0; i < 6; i++)
            {
                if (XLine == LastObjectIndexX + Fuck[1, i].x &&
                    YLine == LastObjectIndexY + Fuck[1, i].y)
                    return true;
            }
            return false;
            
        }
    }
    
    /// <summary>
    /// Reads the flag for the cell one row below yPos in the same column. For yPos 6 it returns
    /// true without indexing the array.
    /// </summary>
    public bool GetIndexHaveObject(int yPos, int xPos)
    {
        if (yPos + 1 >= MAX_HEIGHT)
            return true;
        return DBlockHaveIndex[yPos + 1, xPos];
    }

    /// <summary>
    /// Replaces the grid reference at the given row and column.
    /// </summary>
    public void SetBlockMng(int yPos, int xPos, DBlockMotionMng cMng)
    {
        BlockObjectArray[yPos, xPos] = cMng;
    }
    #endregion

    #region Score 관련 멤버들
    /// <summary>
    /// Doubles the points in fever mode, adds them, restarts the score scale animation, and returns
    /// the amount actually added. Callers sum that return for the preview label.
    /// </summary>
    public int SetScore(int nScore)
    {
        if(DAdvSceneMng.I.m_bIsFeverMode == true)
            nScore *= 2;

        m_nScore += nScore;
        ScoreLabelAni.Stop();
        ScoreLabelAni.Play("DScoreScale");

        // During the finale, Update no longer refreshes the label, so this uses the same separator
        // format to update it directly.
        if (eGameState == E_D_GAMESTATE.E_D_GAMESTATE_FINALE)
        {
            sb.Remove(0, sb.Length);
            int nScoreSize = m_nScore.ToString().Length;
            for (int nRestCount = 0; nRestCount < nScoreSize; nRestCount++)
            {
                sb.Insert(0, "0");
                if (nRestCount % 3 == 0)
                {
                    sb.Insert(0, ",");
                }
            }
            ScoreLabel.text = m_nScore.ToString(sb.ToString());
        }
        return nScore;
    }
    #endregion

    #region GameStart 관련 멤버들

    /// <summary>
    /// Enters play: the state changes, the timer starts, and the combo timer is set to the current
    /// time, so the first window starts at game start.
    /// </summary>
    public void GameStart()
    {
        eGameState = E_D_GAMESTATE.E_D_GAMESTATE_GAMEING;
        DGameTimer.I.GameTimerOn();

        m_fComboFailTimeCheck = DGameTimer.I.fTimeValue;
        // Runs a continue check before the first move, so the starting board has at least one
        // chain of three.
        ContinueGame();
    }

    #endregion

    /// <summary>
    /// The outer variable indexes rows 0 to 5 and the inner one columns 0 to 6, the same cells
    /// Start filled.
    /// </summary>
    void BlockEnable()
    {
        for (int xPos = 0; xPos < 6; xPos++)
        {
            for (int yPos = 0; yPos < 7; yPos++)
            {
                BlockObjectArray[xPos, yPos].enabled = true;
            }
        }
    }

    #region IDAreaManager

    /// <summary>
    /// Shows the result popup after the result send succeeds.
    /// </summary>
    void OnAdventureResultSuccess()
    {
        Debug.Log("OnAdventureResultSuccess() [DObjectCtrlMng.cs]");
        DAdvSceneMng.I.CreateResultPopup();
    }

    /// <summary>
    /// Shows an exit message popup and also sends a failure log to the server under the player's
    /// user id.
    /// </summary>
    void OnAdventureResultFail()
    {
        Debug.Log("OnAdventureResultFail() [DObjectCtrlMng.cs]");
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5f),
        26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);

        HEtcMng.I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnAdventureResultFail() [DObjectCtrlMng.cs]");
    }

    /// <summary>
    /// Shows a message popup built from the "HGotoFirstScene" prefab.
    /// </summary>
    void OnAdventureResultError()
    {
        Debug.Log("OnAdventureResultError() [DObjectCtrlMng.cs]");

        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0f, 0f, -5f),
            1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }

    #endregion
    #region Combo, Fever

    /// <summary>
    /// Switches fever mode on the scene manager and shows or hides the fever background. Turning it
    /// on records the timer and starts the fever music, and turning it off clears the fever combo
    /// and sweep list and restores the map music.
    /// </summary>
    public void SetFever(bool bIsFever)
    {
        DAdvSceneMng.I.m_bIsFeverMode = bIsFever;

        DAdvSceneMng.I.DFeverBG.SetActiveRecursively(bIsFever);
        if (bIsFever)
        {
            m_fFeverTimeCheck = DGameTimer.I.fTimeValue;
            DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_FEVER);
            DGameSoundManager.PlayBgm(E_D_BGM_GAME.E_D_FEVER);
        }
        else
        {
            // Turning fever off clears m_nFeverCombo, so the next non-fever combo sound starts
            // again from COMBO0.
            m_nFeverCombo = 0;
            FeverObjectLength = 0;
            DGameSoundManager.PlayBgm(E_D_BGM_GAME.E_D_BGM_MAP4);
        }
    }

    /// <summary>
    /// Resets the combo to -1 so the next scoring action counts as combo 0, hides the combo UI and
    /// resets the sound counter.
    /// </summary>
    void ComboBreak()
    {
        m_nCurCombo = -1;
        
        m_pAniCombo.Disable();        // 연속 터치 수
        m_nFeverCombo = 0;
    }
    #endregion

    /// <summary>
    /// Allows special-block taps again after a scored chain has cleared bIsTouchTime.
    /// </summary>
    public void EnableTouch()
    {
        bIsTouchTime = true;
    }
}
