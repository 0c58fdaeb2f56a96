/*
 * Drives each block through a small state machine. Start gathers seven CState components on the
 * same object. Each frame, UpdateStates matches the pnKeyStates flags set by the states against a
 * motion table and switches states with Exit then Enter. The current state's Execute runs after
 * that. The class also holds the block's grid position, type and sprites, sets the block's look by
 * type or special code, and places a reusable pang missile over the block.
 */
using UnityEngine;

public class DBlockMotionMng : MonoBehaviour {
	public CState[] pcStates;
	public int[]	pnKeyStates;
	public CState	cStateCurrent;

	public int m_nXIndex;
	public int m_nYIndex;

	[HideInInspector]
	public UISprite BlockSprite;

	[HideInInspector]
	public UISpriteAnimation SkillSpriteAnimation;

	[HideInInspector]
	public UISprite SkillSprite;
	[HideInInspector]
	public UISprite SelectSprite;
	[HideInInspector]
	public SphereCollider BlockCollider;

	public int m_nObjectIndex;

	public E_D_BLOCK_SPECIAL_STATE m_eBlockState;

	[HideInInspector]
	public int PangEffect;
	[HideInInspector]
	public Vector3 vScale;

    Vector3 vMissileScale;
    Vector3 vMissilePos;

    public float PangDelay;

    public Transform ParentTranfsorm;
    public GameObject PangMissileGam;
    GameObject PangMissile;

    /// <summary>
    /// Columns 0..6 are key values compared against pnKeyStates[0..6], and column 7 is the state
    /// number to enter. Rows are tried top to bottom and the first full match wins. Example: keys
    /// {0,1,1,0,0,0,0} fail rows 0 and 1 and match row 2, which enters state 2 (move). A key
    /// combination that matches no row leaves the state unchanged.
    /// </summary>
    int[,] pnMotionTable =
	{
		//LClick RClick	 LM	  RM	LT	 RT	  SB   RB
		{		0,	  0,	0,    0,	0,	 0,	  0	   ,0	 },	//0: None		   
		{		0,	  1,	0,    0,	0,	 0,   0,   1	 },	//1: M2C	   LC  ,,,,,   RC
		{		0,	  1,	1,    0,	0,	 0,   0,   2	 },	//2: M2LMC	   LC  ,LM,,,,,RC
		{		0,	  0,	1,    0,	0,	 0,   0,   2	 },	//3: M2LM	   LC ,,,,LM,,RC
		{		0,	  0,	1,    1,	0,	 0,   0,   3	 },	//4: M2RMC	   LC ,,,,LM,RM,,RC
		{		0,	  0,	0,    1,	0,	 0,   0,   3	 },	//5: M2RM	   LC ,,,,,RM,,RC
		{		0,	  1,	0,    1,	0,	 0,   0,   3	 },	//6: M2RM	   LC  LM ,,,RM,,RC
		{		0,	  0,	0,    0,      1,   0,   0,   4	 },	//7: M2LT	   LC ,,,,,,,,LT,,RC
		{		0,	  0,	0,    0,      0,   1,   0,   5	 },	//8: M2RT	   LC ,,,,,,,,RT,,RC
		{		0,	  0,	0,    0,      0,   0,   1,   6	 }	//9: M2SB	   LC ,,,,,,,,,SB
	};

    /// <summary>
    /// -1 matches no table state, so the first ChangeState call always goes through.
    /// </summary>
    public int nCurKeyStateNum = -1;
    readonly string [] SpriteNameArray =
    {
        "Block_walk1_1", "Block_walk2_1", "Block_walk3_1", "Block_walk4_1", "Block_walk5_1", "Block_wave", "Block_bomb", "Block_rainbow"
    };

	void Awake()
	{
		// Slot 7 of pcStates is never filled, and the table never names state 7.
		pcStates = new CState[8];
		pnKeyStates = new int[8];

		BlockSprite = transform.FindChild ("Block").GetComponent<UISprite>();
		SelectSprite = transform.FindChild ("Select").GetComponent<UISprite> ();

		vScale = SelectSprite.transform.localScale;

		SkillSprite = transform.FindChild ("SkillOver").GetComponent<UISprite> ();
		SkillSpriteAnimation = transform.FindChild ("SkillOver").GetComponent<UISpriteAnimation> ();

		ParentTranfsorm = GameObject.Find ("BlockPosObject").transform;

		BlockCollider = GetComponent<SphereCollider> ();

		PangDelay = 0.0f;

		m_eBlockState = E_D_BLOCK_SPECIAL_STATE.E_D_BLOCK_STATE_NONE;
	}
	
	void Start () 
	{
		pcStates [0] = GetComponent<DBlockMotionNone>();
		pcStates [1] = GetComponent<DBlockMotionClick>();
		pcStates [2] = GetComponent<DBlockMotionMove>();
		pcStates [3] = GetComponent<DBlockMotionPang>();
        pcStates[4] = GetComponent<DBlockMotionBomb>();
        pcStates[5] = GetComponent<DBlockMotionSBomb>();
        pcStates[6] = GetComponent<DBlockMotionRBomb>();

        nCurKeyStateNum = -1;
        cStateCurrent = null;
        ChangeState(ref pcStates[0], 0);
		pnKeyStates[0] = 0;
        SelectSprite.enabled = false;

		SkillSprite.enabled = false;
	}
	
	/// <summary>
	/// Repeats Start's setup, without hiding the skill overlay.
	/// </summary>
	void Enabled()
	{
		pcStates [0] = GetComponent<DBlockMotionNone>();
		pcStates [1] = GetComponent<DBlockMotionClick>();
		pcStates [2] = GetComponent<DBlockMotionMove>();
		pcStates [3] = GetComponent<DBlockMotionPang>();
		pcStates [4] = GetComponent<DBlockMotionBomb>();
        pcStates[5] = GetComponent<DBlockMotionSBomb>();
        pcStates[6] = GetComponent<DBlockMotionRBomb>();

		nCurKeyStateNum = -1;
        cStateCurrent = null;
		ChangeState (ref pcStates [0], 0);
		pnKeyStates [0] = 0;
		SelectSprite.enabled = false;
	}

	public CState GetState()
	{
		return cStateCurrent;
	}

	public void ChangeState (ref CState pNewState, int nNum) 
	{
		// Asking for the current state number again does nothing, so UpdateStates can match the
		// same row every frame without restarting the state.
		if (nCurKeyStateNum == nNum) {
			return;		
		}

		// A null target state is ignored, and the current state stays active.
		if (pNewState != null)
        {
			if (cStateCurrent == null)
            {
				cStateCurrent = pNewState;
				nCurKeyStateNum = nNum;
				cStateCurrent.Enter();
			} 
			else
            {
				cStateCurrent.Exit();
				cStateCurrent = pNewState;
				nCurKeyStateNum = nNum;
				cStateCurrent.Enter();
			}
		}
	}
		
	void Update () 
	{
		UpdateStates();

		GetState().Execute(Time.deltaTime);
	}

	void UpdateStates()
	{
		int nKeyCount = pnMotionTable.GetLength (1);
		int nStateNum = pnMotionTable.GetLength (0);
		int nCheckValue = 0;
		
		for (int i = 0; i < nStateNum; ++i) 
		{
			nCheckValue = 0;
			
			// Only the first seven columns are keys. Reaching seven matches means every key
			// matched, and nCheckValue then indexes the state-number column.
			for(int j = 0 ; j < (nKeyCount-1) ; ++j)
			{
				if(pnMotionTable[i,j] == pnKeyStates[j])
				{
					nCheckValue ++;
					
					if(nCheckValue == nKeyCount - 1)
					{
						ChangeState(ref pcStates[pnMotionTable[i,nCheckValue]], pnMotionTable[i,nCheckValue]);
						return;
					}
				}
			}
		}
	}

	public void SetObject( int objectindex ){
        // Codes at or below -20 set an overlay only and leave the block's type and main sprite
        // unchanged. -20 adds the freeze overlay and ice state, -22 starts the animated super-bomb
        // overlay, and other such codes do nothing.
        if (objectindex <= -20)
        {
            if (objectindex == -20)
            {
                SkillSprite.enabled = true;
                SkillSprite.spriteName = "Block_Freeze";
                m_eBlockState = E_D_BLOCK_SPECIAL_STATE.E_D_BLOCK_STATE_ICE;
            }
            else if( objectindex == -22 )
            {
                SkillSprite.spriteName = "Super_Bomb0";
                SkillSprite.enabled = true;
                SkillSpriteAnimation.namePrefix = "Super_Bomb";
                SkillSpriteAnimation.Reset();
                SkillSpriteAnimation.enabled = true;
            }
            return;
        }

		m_nObjectIndex = objectindex;
		SelectSprite.enabled = false;
		SelectSprite.transform.localScale = vScale;
		SelectSprite.spriteName = "Block_AlphaBlack3";
		// Types 0..7 are valid indices into SpriteNameArray.
		BlockSprite.spriteName = SpriteNameArray[objectindex];
	}

	public void StateCheck(){

		// Only a block with a special state set, as by code -20, has its overlays reset here.
		if( m_eBlockState == E_D_BLOCK_SPECIAL_STATE.E_D_BLOCK_STATE_NONE )
			return;

		SkillSprite.enabled = false;
		SelectSprite.enabled = false;
		SelectSprite.spriteName = "Block_AlphaBlack3";
		SelectSprite.transform.localScale = vScale;
		m_eBlockState = E_D_BLOCK_SPECIAL_STATE.E_D_BLOCK_STATE_NONE;
	}

	public void CreatePangMissile()
	{
		// The missile is created once and reused. Each call re-parents it and moves it to this
		// block's position at z -5.
		if (PangMissile == null) {
			PangMissile = Instantiate(PangMissileGam, Vector3.zero, Quaternion.identity) as GameObject;			
		}
		
		PangMissile.transform.parent = ParentTranfsorm;
		vMissilePos = transform.localPosition;
		vMissilePos.z = -5;
		PangMissile.transform.localPosition = vMissilePos;
		vMissileScale.x = 1.0f;
		vMissileScale.y = 1.0f;
		vMissileScale.z = 1.0f;
		PangMissile.transform.localScale = vMissileScale;	
	}

	public float InvokeDelay = 0.2f;
}
