/*
 * Drives one fired missile from spawn to removal. Start reads the shooter from the parent object,
 * hides collisions with it for a short grace period, detaches the missile and scales its damage by
 * the shooter's attack. Each FixedUpdate turns collisions back on by elapsed time, matches the
 * flag array pnCheckStates against pMissileTable to pick which CState in pcStates runs, then lets
 * that state Execute. SetCircle and SetEffectCircle cut the blast shape into the shared map
 * texture, and Damage computes falloff and defence. OnDestroy settles turn bookkeeping in
 * multiplayer.
 */
using UnityEngine;

/// <summary>
/// E_NORMAL and E_PLAYER are aliases of E_ME (all 0), so code that switches on eWho treats them the
/// same; E_MAX equals 3.
/// </summary>
public enum E_WHO
{
    E_ME = 0,
    E_OTHER,
	E_AI,
	E_MAX,
	E_NORMAL = E_ME,
	E_PLAYER = E_ME,
};

public class CMissileMng : MonoBehaviour 
{
	
	public GameObject ShotGame;
	
		
	[HideInInspector] public UserInfo UInfo;
	[HideInInspector] public CUnitMapCollision cUMCollision;
	[HideInInspector] public CMotionMng cMotionMng;
	[HideInInspector] public CMapCollisionData cCollData;
		
		
	[HideInInspector] public CState cStateCurrent;									
	
	/// <summary>
	/// Each row is a rule. The first three columns are compared with pnCheckStates[0..2], and the
	/// last column is the pcStates index to enter when all three match. As given, rows 0 and 1 lead
	/// to states 0 and 1, and rows 2 and 3, where the collision flag is set, lead to state 2.
	/// </summary>
	public int[,] pMissileTable = new int[,]
	{
		{ 0, 0, 0,	0       },
		{ 0, 1, 0,	1		},	// Wind On	// Death O
		{ 0, 1, 1,	2		},	// Wind On
		{ 0, 0, 1,	2		},	// Wind On
	};
	
	/// <summary>
	/// Flags matched against the table rows. Start allocates the array, so all flags start at 0,
	/// and in this class only index 2, the collision flag, is written.
	/// </summary>
	public int[] pnCheckStates;
	public CState[] pcStates = new CState[3];
	/// <summary>
	/// Row number recorded by the last switch; -1 means none yet, so the first numbered ChangeState
	/// goes through.
	/// </summary>
	[HideInInspector] public int nCurKeyStateNum = -1;
	

    public float fPower;
	public float fAngle;
	public E_WHO eWho;
	public float fRadius;
	public float fRotate;
	/// <summary>
	/// Copied from JWindMng in Start; the flight state pushes it along x each step unless
	/// IgnoreWind is set.
	/// </summary>
	public float fWind;
	public float fDamage;
    public float fDamageRadius;
	public GameObject ExplosionGame;
	
	public bool ItemMissile = false;
	public ItemEnum ItemName;

	private float CheckTime = 0.0f;

    public bool bEvent = false; 
    public bool bCol = false;

	public bool MapOut;
	/// <summary>
	/// Name of the parent of the character collider that was hit; it stays null until
	/// OnTriggerEnter records one.
	/// </summary>
	public string HitUnitName = null;
	public bool SingleGame = false;

	private GameObject Cam;

	
	public CMissileMng()
	{
	}
	
	public void Start() 
	{
		// 바람 적용
		this.fWind = JWindMng.I.Wind;
		this.ShotGameNull = false;
		this.nBoomPosX = 0;
		this.nBoomPosY = 0;

		if (FindMyObject.I.Sudden)
		{
		}

		pnCheckStates = new int[3];

        // Shooter references come from the parent, so they must be read here, before the missile
        // is detached further down.
        if (this.transform.parent != null) 
		{
			ShotGame = this.transform.parent.gameObject;
            UInfo = this.transform.parent.GetComponent<UserInfo>();
			cUMCollision = GameObject.Find("Director").GetComponent<CUnitMapCollision>() as CUnitMapCollision;
			cMotionMng = this.transform.parent.GetComponentInChildren<CMotionMng>() as CMotionMng;
			cCollData = CMapCollisionData.I;

		}

		// eWho keeps its Inspector value unless the shooter is the local player's object, matched
		// by name.
		if (FindMyObject.I.MeObject.name == ShotGame.name)
		{
			eWho = E_WHO.E_ME;
		}


		cMapBoomPos = GameObject.Find("Director").GetComponent<CMapBoomPos>();

        nCurKeyStateNum = -1;
		
		// Init Default State.
		cStateCurrent = pcStates[0];

		Collider shotCollider = ShotGame.transform.FindChild("MotionState").gameObject.collider as Collider;
		Collider collider = ShotGame.transform.FindChild("AimCollision").gameObject.collider as Collider;
		// These pairwise ignores keep the missile from hitting its own shooter at launch;
		// FixedUpdate lifts them after IgnoreTime seconds.
		Physics.IgnoreCollision(this.gameObject.collider, shotCollider);
		Physics.IgnoreCollision(this.gameObject.collider, collider);
		// Layer ignores are global, so they apply to every object on the Missile and Unit layers,
		// not only to this one; the Missile–Unit pair is restored after IgnoreTimeAllUnit.
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Missile"), LayerMask.NameToLayer("Missile"), true);
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Missile"), LayerMask.NameToLayer("Unit"), true);

		// Once detached, the missile moves in world space independently of the shooter.
		this.gameObject.transform.parent = null;

		// Spawn time; every grace-period check in FixedUpdate measures from it.
		CheckTime = Time.time;

		this.HitUnitName = null;
		
		pnCheckStates[2] = 0;
		
		
		// cStateCurrent already holds pcStates[0] at this point, so this call takes the
		// Exit-then-Enter branch and records 0 as nCurKeyStateNum.
		ChangeState(ref pcStates[0], 0);
		

		ColorAlpha = new Color(0.0f, 0.0f, 0.0f, 0.0f);
		LineColor = MapLineColor.I.LineColor; 

		// The blast radius comes from the hole shape, overriding the Inspector value.
		fDamageRadius = cCollData.GetRadius(BoomShape);


		//데미지 작용 
		float _a = fDamage * ( ((CMotionMng)ShotGame.GetComponentInChildren<CMotionMng>()).Ability_Attack / 100.0f ); 
		// Attack is a percentage bonus: fDamage 100 with Ability_Attack 20 gives 100 + 20 = 120.
		this.fDamage = fDamage + _a;
	}


	public CState GetState() 
	{	
		return cStateCurrent;
	}


	/// <summary>
	/// Switches only when nNum differs from the last recorded number, so the same row requested
	/// every step does nothing. With no current state, the new one is entered without an Exit and
	/// without recording nNum. A null pNewState is ignored.
	/// </summary>
	public void ChangeState(ref CState pNewState, int nNum)
	{	
		if (nCurKeyStateNum == nNum)
			return;
		
		if (null != pNewState) 
		{	
			if (null == cStateCurrent) // 현재 상태가 없습니다.
			{  	
				cStateCurrent = pNewState;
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


	private void FixedUpdate()
	{

		// The camera follows this missile on every physics step while it exists.
		CCameraTarget.TargetGame = this.gameObject;
		CCameraManager.I.SetFree(false);

		// After IgnoreTime (1 s) the missile can hit its shooter again; shooter colliders that are
		// disabled stay ignored.
		if (Time.time - CheckTime > IgnoreTime) 
		{
			if(null != ShotGame)
			{

				Collider shotCollider = ShotGame.transform.FindChild("MotionState").gameObject.collider as Collider;
				Collider collider = ShotGame.transform.FindChild("AimCollision").gameObject.collider as Collider;
				if (shotCollider.enabled)
					Physics.IgnoreCollision(this.gameObject.collider, shotCollider, false);
				if (collider.enabled)
					Physics.IgnoreCollision(this.gameObject.collider, collider, false);
			}
		}

		if (Time.time - CheckTime > IgnoreTimeAllUnit)
			Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Missile"), LayerMask.NameToLayer("Unit"), false);

		
		// 미사일의 각도를 계산한다.

		fRotate = CalAngle(this.rigidbody.velocity);
		

		KeyStateUpdate();

	
		// UpdateStates runs before CollisonStateUpdate, so a collision flag set by OnTriggerEnter
		// in the previous physics step is acted on before the map test rewrites it.
		this.UpdateStates();
		
		
		// For the first IgnoreTimeMap (0.1 s), the collision flag changes only through trigger
		// hits.
		if (Time.time - CheckTime > IgnoreTimeMap) 
		{
			CollisonStateUpdate();
		}


		// In multiplayer the missile is removed once the scene state is no longer the first in the
		// list; Destroy takes effect at the end of the frame, so the state below still executes.
		if (!SingleGame && HGameSceneMng.I.cSceneCurrent != HGameSceneMng.I.cSceneList[0]) {
			Destroy(this.gameObject);
		}

		
		GetState().Execute(Time.deltaTime);
		
	}
	

	
	/// <summary>
	/// Example for E_ME: flags {0,1,0} match only row 1, so bEvent latches true and pcStates[1] is
	/// entered with number 1. Later flags {0,0,0} match row 0, but the latched bEvent redirects to
	/// row 1's state, which ChangeState skips as unchanged.
	/// </summary>
	private void UpdateStates()
	{

		if(ShotGame == null)
		{
			// Tells OnDestroy to skip the bookkeeping that needs the shooter.
			ShotGameNull = true;
			Destroy(this.gameObject);
		}

		switch(eWho) 
		{
			case E_WHO.E_ME:
				{
					int i = this.pMissileTable.GetLength(0);
					int j = this.pMissileTable.GetLength(1);
					
					int nCheckCol = pnCheckStates[2];
					int nCheckTmp = 0;

					// A set collision flag bypasses the table and enters pcStates[2] directly.
					if (nCheckCol == 1) {
						this.ChangeState(ref this.pcStates[2], 2);
						return;	
					}

					for (int k = 0; k < i; k++) {
						nCheckTmp = 0;
						// Counts matching columns, excluding the last; a mismatch just adds
						// nothing, so a row is taken only when all three match.
						for (int l = 0; l < j-1; l++) {
							if(this.pMissileTable[k, l]	==	pnCheckStates[l])	{
								nCheckTmp++;
								if (nCheckTmp == j-1) {
									int n = 1;
									if (k == n) {
										bEvent = true;	
									}
		
									if (bEvent && k == 0) {
										ChangeState(ref pcStates[pMissileTable[n, j-1]], n);
										return;	
									}

									ChangeState(ref pcStates[pMissileTable[k, j-1]], k);
									return;	
								}
							}
						}
					}
					// No row matched, so the state falls back to state 0.
					ChangeState(ref pcStates[0], 0);	
					break;

				}

			// Missiles owned by another client never change state here; on a hit they only stop in
			// place.
			case E_WHO.E_OTHER:
				{
					int nCheckCol = pnCheckStates[2];

					if (nCheckCol == 1) {
						this.gameObject.GetComponent<Rigidbody>().useGravity = false;
						this.transform.rigidbody.velocity = Vector3.zero;
						return;	
					}

				}
			break;

			case E_WHO.E_AI:
			{

				// AI missiles follow the same table, but only on the client that holds master
				// control.
				if(ServerFunction.I.GetMasterControl())
				{
					int i = this.pMissileTable.GetLength(0);
					int j = this.pMissileTable.GetLength(1);
					
					int nCheckCol = pnCheckStates[2];
					int nCheckTmp = 0;

					if (nCheckCol == 1) {
						this.ChangeState(ref this.pcStates[2], 2);
						return;	
					}

					for (int k = 0; k < i; k++) {
						nCheckTmp = 0;
						for (int l = 0; l < j-1; l++) {
							if(this.pMissileTable[k, l]	==	pnCheckStates[l])	{
								nCheckTmp++;
								if (nCheckTmp == j-1) {

									int n = 1;
									if (k == n) {
										bEvent = true;	
									}
		
									if (bEvent && k == 0) {
										ChangeState(ref pcStates[pMissileTable[n, j-1]], n);
										return;	
									}

									ChangeState(ref pcStates[pMissileTable[k, j-1]], k);
									return;	
								}
							}
						}
					}
					ChangeState(ref pcStates[0], 0);	
				}
			}
			break;

		}
		
	}
	
	
	private void KeyStateUpdate()
	{
		
		
	}

	private void CollisonStateUpdate()
	{
        Vector3 v3_pos = this.gameObject.transform.position;

        // The collision flag becomes 1 or 0 from the map test at the current position, with 5.0 as
        // the size argument.
        bCol = cUMCollision.CollisionMissile( v3_pos, 5.0f );
		this.pnCheckStates[2] = System.Convert.ToInt32(bCol);

	}
	

	/// <summary>
	/// Any collider tagged Character whose name differs from the shooter's counts as a hit. It sets
	/// the collision flag and turns off gravity and velocity, so the missile holds still until a
	/// state reacts.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{      
		if (ShotGame != null) {

			if (other.tag == "Character" && ShotGame.name != other.name ) 
			{
				pnCheckStates[2] = 1;
				this.gameObject.GetComponent<Rigidbody>().useGravity = false;
				this.transform.rigidbody.velocity = Vector3.zero;
				this.HitUnitName = other.transform.parent.name;
			}

		}

	
	}


	/// <summary>
	/// The world point is projected to the screen, ray-cast onto the Map layer, and the hit's
	/// texture coordinate is scaled to pixels. Shape cells of 1 become fully transparent. Cells of
	/// 2 become LineColor only where the map pixel is still opaque, which draws an edge without
	/// refilling older holes.
	/// </summary>
	public bool SetCircle(int[,] nShape, Vector2 col)
	{
		
		Texture2D tex = CUnitMapCollision.Tex2D_Map;
		Vector3 vScreenPos = Camera.mainCamera.WorldToScreenPoint(col); 		
		RaycastHit hit;
		
		int layerMask = 1 << LayerMask.NameToLayer("Map");
		Physics.Raycast(Camera.mainCamera.ScreenPointToRay(vScreenPos), out hit, Mathf.Infinity , layerMask );
		
   		Vector2 pixelUV = hit.textureCoord;
		pixelUV.x *= tex.width;
		pixelUV.y *= tex.height;                      
		
		int nShapeX = (int)pixelUV.x;
		int nShapeY = (int)pixelUV.y;

		// Records the blast pixel; the integer overload does not update it.
		nBoomPosX = nShapeX;
		nBoomPosY = nShapeY;
		
		
		// Half sizes centre the shape: a 70-wide shape at pixel x 500 covers x 465 to 534, all 70
		// columns, while a 71-wide one also covers 70 columns and drops its last.
		int nImgPosX = nShape.GetLength(1)/2;
		int nImgPosY = nShape.GetLength(0)/2;
		
		int nMinPosX = nShapeX-nImgPosX;
		int nMaxPosX = nShapeX+nImgPosX;
		
		int nMinPosY = nShapeY-nImgPosY;
		int nMaxPosY = nShapeY+nImgPosY;
		
		int k = 0;
		int y = 0;
		
		for(int i=nMinPosY; i < nMaxPosY; ++i) 
		{
		    for(int j=nMinPosX; j < nMaxPosX; ++j) 
		    {
		        if(nShape[y,k] == 1)
				{
					tex.SetPixel(j, i, ColorAlpha);
				}
				
				// 모양을 넣어 만든 경우 
				if(nShape[y,k] == 2)
		        {
					if (tex.GetPixel(j, i).a != 0.0f) {
						tex.SetPixel(j, i, LineColor);
					}
					
				}
		  	  	k++;
		    }
			y++;
			k = 0;
		}
		
		// Apply uploads all SetPixel changes at once; until it runs, the map does not show the
		// hole.
		tex.Apply ();
		
        return true;		
	}

	/// <summary>
	/// Same stamp as the other overload, but at a given texture pixel, with no ray-cast and without
	/// touching nBoomPosX/Y.
	/// </summary>
	public bool SetCircle(int[,] nShape, int nX, int nY)
	{

		Texture2D tex = CUnitMapCollision.Tex2D_Map;
		int nShapeX = nX;
		int nShapeY = nY;
		
		int nImgPosX = nShape.GetLength(1) / 2;
		int nImgPosY = nShape.GetLength(0) / 2;
		
		int nMinPosX = nShapeX - nImgPosX;
		int nMaxPosX = nShapeX + nImgPosX;
		
		int nMinPosY = nShapeY - nImgPosY;
		int nMaxPosY = nShapeY + nImgPosY;
		
		int k = 0;
		int y = 0;
		
		for (int i = nMinPosY; i < nMaxPosY; ++i) {
			for (int j = nMinPosX; j < nMaxPosX; ++j) {
				if (nShape[y, k] == 1) {
					tex.SetPixel(j, i, ColorAlpha);
				}
				
				// 모양을 넣어 만든 경우 
				if (nShape[y, k] == 2) {
					if (tex.GetPixel(j, i).a != 0.0f) {
						tex.SetPixel(j, i, LineColor);
					}
					
				}
				k++;
			}
			y++;
			k = 0;
		}
		
		tex.Apply();

		return true;

	}
	
	/// <summary>
	/// Unlike SetCircle, col is used directly as a screen position, not as a world point.
	/// </summary>
	public bool SetEffectCircle(Texture2D CollisionImg, Texture2D CollisionEffectImg, Vector2 col)
	{
		
		Texture2D tex = CUnitMapCollision.Tex2D_Map;
		RaycastHit hit;
		int layerMask = 1 << LayerMask.NameToLayer("Map");

		Physics.Raycast(Camera.mainCamera.ScreenPointToRay(col), out hit, Mathf.Infinity , layerMask );
   		Vector2 pixelUV = hit.textureCoord;
		pixelUV.x *= tex.width;
		pixelUV.y *= tex.height;          
	
		int nShapeX = (int)pixelUV.x;
		int nShapeY = (int)pixelUV.y;
		

		nBoomPosX = nShapeX;
		nBoomPosY = nShapeY;


		int nImgPosX  = CollisionImg.width/2;
		int nImgPosY = CollisionImg.height/2;
		
		int nMinPosX = nShapeX-nImgPosX;
		int nMaxPosX = nShapeX+nImgPosX;
		
		int nMinPosY = nShapeY-nImgPosY;
		int nMaxPosY = nShapeY+nImgPosY;
		
		int k = 0;
		int y = 0;

		Color BlackColor = Color.black;
		Color WhiteColor = Color.white;
		Color GetColor = Color.black;
		bool bLine = false;
		
		// The loop bounds minus 1 cover one pixel less than the image: a 70-pixel image at x 500
		// covers x 465 to 533, which is 69 columns.
		for(int i=nMinPosY; i < nMaxPosY-1; ++i) 
		{
		   	for (int j = nMinPosX; j < nMaxPosX-1; ++j)
		   	{
					GetColor = Color.black;
                    bLine = false;
					Color colorImg = CollisionImg.GetPixel(k, y);
				
					if (CollisionImg.width <= k)
						continue;
					if (CollisionImg.height <= y)
						continue;

					// Black image pixels cut a hole, white ones draw the edge colour over opaque
					// map pixels, and any other colour leaves the map pixel unchanged here.
					if (colorImg.r == BlackColor.r &&
					    colorImg.g == BlackColor.g &&
					    colorImg.b == BlackColor.b &&
					    colorImg.a == BlackColor.a)
					{
						GetColor = ColorAlpha;
						tex.SetPixel(j, i, GetColor);
					}
					
					else if (colorImg.r == WhiteColor.r &&
					         colorImg.g == WhiteColor.g &&
					         colorImg.b == WhiteColor.b &&
					         colorImg.a == WhiteColor.a)
					{
						if (tex.GetPixel(j, i).a != 0.0f)
						{
							bLine = true;
							GetColor = LineColor;
							tex.SetPixel(j, i, GetColor);
						}
						else
						{
							GetColor = tex.GetPixel(j, i);
						}
					}
				
                    // Every pixel not turned into edge is multiplied by the effect image,
                    // component by component. Holes stay transparent because their alpha is 0, and
                    // opaque pixels get tinted.
                    if (!bLine) {	
						GetColor = tex.GetPixel(j, i) * CollisionEffectImg.GetPixel(k, y);
		  	  	    	tex.SetPixel(j, i, GetColor);
					}
				
					k++;
                }
				y++;
				k = 0;
			}
		
		tex.Apply ();
        return true;		
	}
	
	
	/// <summary>
	/// Pixel-position version of the image stamp. It writes each pixel back before tinting, which
	/// yields the same colours as the screen-position overload.
	/// </summary>
	public bool SetEffectCircle(Texture2D CollisionImg, Texture2D CollisionEffectImg, int nX, int nY)
	{
		
		Texture2D tex = CUnitMapCollision.Tex2D_Map;
		int nShapeX = nX;
		int nShapeY = nY;

		int nImgPosX  = CollisionImg.width/2;
		int nImgPosY = CollisionImg.height/2;
		
		int nMinPosX = nShapeX-nImgPosX;
		int nMaxPosX = nShapeX+nImgPosX;
		
		int nMinPosY = nShapeY-nImgPosY;
		int nMaxPosY = nShapeY+nImgPosY;
		
		int k = 0;
		int y = 0;

		Color GetColor;
		bool bLine;
		
		for (int i = nMinPosY; i < nMaxPosY-1; ++i) 
		{
		   	for (int j = nMinPosX; j < nMaxPosX-1; ++j)
		   	{
				GetColor = Color.black;
				bLine = false;

				if (CollisionImg.width <= k)
					continue;
				if (CollisionImg.height <= y)
					continue;

				if (CollisionImg.GetPixel (k, y) == Color.black) 
				{
					GetColor = ColorAlpha;
					
				} 
				else if (CollisionImg.GetPixel (k, y) == Color.white) 
				{
					if (tex.GetPixel(j, i).a != 0.0f) 
					{
						bLine = true;
						GetColor = LineColor;
					}
					else
					{
						GetColor = tex.GetPixel (j, i);
					}
				} 
				else 
				{
					GetColor = tex.GetPixel (j, i);
				}

				tex.SetPixel(j, i, GetColor);

				if(!bLine)
				{	
					GetColor = tex.GetPixel(j, i) * CollisionEffectImg.GetPixel(k, y);
	  	  	    	tex.SetPixel(j, i, GetColor);
				}
				
				k++;
			}
			y++;
			k = 0;
		}
		
		tex.Apply ();
		return true;
	}
	
	/// <summary>
	/// Returns 0 outside the radius and at least 10 inside. Falloff is linear: radius 50, distance
	/// 20 and fDamage 120 give (50-20)/50*120 = 72. A defence of 50 then removes 72*0.5*0.6 = 21.6,
	/// leaving 50 after truncation.
	/// </summary>
	public int Damage(Vector3 missle,Vector3 Pos,float raduis)
	{
		int Mydamage= 0;
		
		bool blive = false;
		// Square range test first, then the distance must also lie within the radius, so the
		// square's corners are left out.
		if (Pos.x < missle.x + raduis && Pos.x > missle.x - raduis &&
		    Pos.y < missle.y + raduis && Pos.y > missle.y - raduis &&
		    Vector2.Distance(missle, Pos) <= raduis) {
			blive = true;
		}
		
		if(blive)
		{
			


			// Only x and y count; the Vector2 conversion drops z.
			float f_dis = Mathf.Abs (Vector2.Distance(missle,Pos));
			f_dis = (raduis - f_dis) / raduis * fDamage;			
			Mydamage = (int) Mathf.Abs(f_dis);

			float _FDamage = Mydamage;

			// Offline, a shot by the local player is reduced by AI player 0's defence and any
			// other shot by the local player's; online, the local player's defence always applies.
			if (ServerFunction.I.UseNetwork == false) 
			{
				if(ShotGame == FindMyObject.I.MeObject)
				{
					_FDamage = Mydamage - (Mydamage * (CAIPlayerManager.I.GetAIPlayer(0).GetComponentInChildren<CMotionMng>().Ability_Defence /100f) * 0.6f);			
				}
				
				if(ShotGame != FindMyObject.I.MeObject)
				{
					_FDamage = Mydamage - (Mydamage * (FindMyObject.I.MotionMng.Ability_Defence /100f) * 0.6f);			
				}
			}
			//멀티 방어력 
			else if (ServerFunction.I.UseNetwork == true) 
			{
				_FDamage = Mydamage - (Mydamage * (FindMyObject.I.MotionMng.Ability_Defence /100f) * 0.6f);	
			}
			
			
			Mydamage = (int)_FDamage;

			if(Mydamage<10)
				Mydamage = 10;

			return Mydamage;			
		}
		
		return Mydamage;
	}
	
	/// <summary>
	/// Returns the heading of vDrt counterclockwise from +x, 0 to 360 degrees: (1,0) gives 0, (0,1)
	/// 90, (-1,0) 180 and (0,-1) 270. Acos alone only reaches 180, so the sign of the negated y
	/// picks the lower half. A zero vector normalizes to zero and gives 90.
	/// </summary>
	private float CalAngle(Vector3 vDrt)
	{
		Vector3 vA = new Vector3(-1.0f, 0.0f, 0.0f);
		vDrt = -1.0f * vDrt;
		Vector3 vB = Vector3.Normalize(vDrt);
		
		float Dot = Vector3.Dot(vA, vB);
		float RadAngle;
		
		if (vDrt.y > 0) {
			RadAngle = (Mathf.PI * 2.0f) - Mathf.Acos(Dot);
			return RadAngle * Mathf.Rad2Deg;	
		}
		else if (vDrt.y < 0) {
			RadAngle = Mathf.Acos(Dot);
			return RadAngle * Mathf.Rad2Deg;	
		}
		
		RadAngle = Mathf.Acos(Dot);
		return RadAngle * Mathf.Rad2Deg;		
	}


	void OnDestroy ()
	{
		

		// Bookkeeping runs only in the 5_Game scene, in multiplayer, and while the shooter still
		// exists.
		if (Application.loadedLevelName == "5_Game") 
		{
			if (SingleGame == false) 
			{

			

				if (ShotGameNull == false) {
				    if (eWho == E_WHO.E_OTHER) {
                        // Remote copies report their own name to cMapBoomPos.
                        cMapBoomPos.BoomCheck(this.transform.name);
				    }



				    if (MapOut) {
					    // Only the client controlling the shooter (local player, or an AI while
					    // holding master control) counts a missile that left the map. It tells the
					    // other clients, decrements the live missile count, and at 0 ends the
					    // turn.
					    if (FindMyObject.I.MeObject == ShotGame || 
						    (CAIPlayerManager.I.GetExistAIPlayer(ShotGame.name) && ServerFunction.I.GetMasterControl())) {
						
						    if (ServerFunction.I.UseNetwork) {
							    ServerRPCMng.I.MissileMapOutRPC (PhotonTargets.Others, this.gameObject.name);
						    }
						
						    ShotGame.GetComponentInChildren<CMotionMng>().MissileLiveCnt--;
						
						    if (ShotGame.GetComponentInChildren<CMotionMng>().MissileLiveCnt == 0) {
							    ServerFunction.I.SetTurnTime(PrintTime.I.PrintTimeText);
							    ServerFunction.I.ChangeDealyTurn();
						    }
						
						
					    }
				    }

                    // Clears the shooter's special-click and item flags once its missile is gone.
                    if (ShotGame.GetComponentInChildren<CMotionMng>().bSpecialClick)
                    {
                        ServerFunction.I.SpecialClick(false, ShotGame.name);
                    }

                    if (SingleGame == false)
                    {
                        ShotGame.GetComponentInChildren<CMotionMng>().UseItem = false;
                    }
				}
			}
		}
	}

	/// <summary>
	/// dice is an integer from 1 to 100, so a CriticalChance of 15 gives a 15 in 100 chance to
	/// multiply dmg by CriticalDamage and show the critical for id. The result is truncated to an
	/// int.
	/// </summary>
	public int CriticalCheck(string id, float dmg)
	{
		float dice = Random.Range(0, 100) + 1;

		if(dice <= CriticalChance)
		{
			dmg *= CriticalDamage;
			ServerFunction.I.ShowCritical(id);
		}	


		return (int) dmg;
	}
	
	/// <summary>
	/// Start converts this shape to fDamageRadius through cCollData.
	/// </summary>
	public E_HOLE	BoomShape = E_HOLE.E_HOLE_70;
	public int nBoomPosX = 0;
	public int nBoomPosY = 0;
	
	public bool		IgnoreWind	= false;
	/// <summary>
	/// Grace periods, in seconds since Start, for the shooter's colliders, the Missile–Unit layer
	/// pair and the map test.
	/// </summary>
	private float	IgnoreTime	= 1.0f;
	private float	IgnoreTimeAllUnit = 0.1f;
	private float	IgnoreTimeMap = 0.1f;

	public bool		MissileBoom	= true;

	public float CriticalChance = 15.0f;
	public float CriticalDamage = 1.5f;

	[HideInInspector] public CMapBoomPos cMapBoomPos;

	/// <summary>
	/// All-zero colour, so stamped pixels become fully transparent.
	/// </summary>
	private Color ColorAlpha;
    [HideInInspector]public Color LineColor;
	private bool ShotGameNull;

	[HideInInspector] public E_DIR	eCharDir = E_DIR.E_RIGHT;
}
