/*
 * Drives one meteor missile. Each physics step a table-driven state machine picks between the two
 * CState components, using flags set by map collision polling and by character triggers, and then
 * runs the chosen state's Execute. Only a missile whose client has master control (E_ME) changes
 * state by itself; on other clients (E_OTHER) a hit just freezes the body. The SetCircle and
 * SetEffectCircle overloads carve the explosion into the shared map texture, either at a point
 * found by raycast or at given texel coordinates, and Damage gives a linear falloff by distance.
 * OnDestroy balances the shooter's live-missile count raised in FixedUpdate and reports missiles
 * that left the map.
 */
using UnityEngine;

public class CMeteorMissileMng : MonoBehaviour {
	
	/// <summary>
	/// Each row holds three expected pnCheckStates values, then the pcStates index to enter when
	/// all three match; the row number doubles as the key passed to ChangeState, so row 1 ({0,0,1}
	/// -&gt; state 1) maps a set hit flag to the second state.
	/// </summary>
	public int[,]				pMissileTable = new int[2, 4] {{ 0, 0, 0, 0 }, 
    															{ 0, 0, 1, 1 }};
	public CState[]				pcStates = new CState[2];
	/// <summary>
	/// Flags compared against the table; only index 2 is ever written, 1 after a map or character
	/// hit and 0 otherwise.
	/// </summary>
	public int[]				pnCheckStates;
	
	public E_HOLE 				BoomShape = E_HOLE.E_HOLE_105;
	public float 				fPower;
	public float				fAngle;
	public float				fRadius;
	/// <summary>
	/// Travel direction in degrees, recomputed from the velocity every FixedUpdate and applied by
	/// the flight state.
	/// </summary>
	public float				fRotate;
	public float				fWind;
	public float				fDamage;
	public float				fDamageRadius;
	
	public bool					bEvent;
	public bool					bCol;
	
	/// <summary>
	/// Shooter's object; if unset, FixedUpdate finds it by the master client's nickname, and its
	/// name lets OnTriggerEnter ignore the shooter itself.
	/// </summary>
	public GameObject			ShotGame;
	[HideInInspector]public UserInfo				UInfo;
	[HideInInspector]public CUnitMapCollision		cUMCollision;									//맵충돌체크 
	[HideInInspector]public CMotionMng				cMotionMng;
	
	[HideInInspector]public CMapCollisionData		cCollData;
	
	[HideInInspector]public CState					cStateCurrent = null;							//현재 상태
	/// <summary>
	/// -1 means no key yet, so the key-0 ChangeState in Start is not skipped.
	/// </summary>
	[HideInInspector]public int						nCurKeyStateNum = -1;							//현재 상태 넘버
	
	[HideInInspector]public E_DIR					eCharDir = E_DIR.E_RIGHT;
	
	public E_WHO				eWho;

	public GameObject			ExplosionGame;
	
	private float				IgnoreTime = 1.0f;
	private float				CheckTime;
	/// <summary>
	/// Map collision polling is skipped for the first 0.1 s after CheckTime is taken in Start.
	/// </summary>
	private float				IgnoreTimeMap = 0.1f;
	
	public bool					ItemMissile = false;
	public ItemEnum				ItemName;
	
	public bool					MissileBoom = true;
	/// <summary>
	/// Set by the flight state when the missile passes the play bounds; read in OnDestroy.
	/// </summary>
	public bool					MapOut = false;
	
	public string				HitUnitName;
	
	private GameObject			Cam;
	
	/// <summary>
	/// Texel position of the last impact, written only by the raycasting SetCircle and
	/// SetEffectCircle overloads.
	/// </summary>
	public int					nBoomPosX = 0;
	public int					nBoomPosY = 0;
	
	[HideInInspector]public CMapBoomPos				cMapBoomPos;
	

	/// <summary>
	/// Fully transparent color used to carve holes; the outline checks treat alpha 0 as empty map.
	/// </summary>
	private 	Color	ColorAlpha = new Color(0, 0, 0, 0);
	[HideInInspector]public Color	LineColor;
	
	// Use this for initialization
	public void Start () {
		nBoomPosX = 0;
		nBoomPosY = 0;
		
		pnCheckStates = new int[3];
		cUMCollision	= GameObject.Find("Director").GetComponent<CUnitMapCollision>();
		
		cCollData		= CMapCollisionData.I;	
		
		//주인넘 구별
		eWho = E_WHO.E_OTHER;		
		// The client with master control owns the missile's state changes.
		if(ServerFunction.I.GetMasterControl()){
			eWho = E_WHO.E_ME;
		}
		
		cMapBoomPos = GameObject.Find("Director").GetComponent<CMapBoomPos>();
		
		nCurKeyStateNum = -1;
		// Setting cStateCurrent first makes the ChangeState below take its non-null branch, which
		// stores key 0; so state 0 receives Exit and then Enter here.
		cStateCurrent = pcStates[0];														//초기 상태는 노 스테이트로
		// Missiles on the Missile layer pass through each other; this is a global physics setting.
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Missile"), LayerMask.NameToLayer("Missile"), true);
		CheckTime = Time.time;
		
		HitUnitName = null;
		pnCheckStates[2] = 0;
		ChangeState(ref pcStates[0], 0);
		
		
		ColorAlpha = new Color(0, 0, 0, 0);
		
		LineColor = MapLineColor.I.LineColor;
		
		fDamageRadius = cCollData.GetRadius(BoomShape);
	}
	
	public CState				GetState()
	{
		return cStateCurrent;
	}
	
	/// <summary>
	/// Skips the switch when nNum equals the current key, so a state is entered once and not again
	/// on every tick; otherwise the old state gets Exit before the new one gets Enter. A null new
	/// state is ignored.
	/// </summary>
	public void					ChangeState(ref CState pNewState, int nNum)
	{
		if(nCurKeyStateNum == nNum) return;
		
		if(pNewState != null)
		{
			// In this branch the key is left unchanged.
			if(cStateCurrent == null)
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
	
	void FixedUpdate()
	{
		fRotate = CalAngle(rigidbody.velocity);							// 날라가는 방향 측정
		
		KeyStateUpdate();
		// UpdateStates reads pnCheckStates[2] before CollisonStateUpdate rewrites it, so a flag
		// set by OnTriggerEnter in the previous physics step is acted on here.
		UpdateStates();
		
		if(Time.time - CheckTime > IgnoreTimeMap)
		{
			CollisonStateUpdate();
		}
		
		// Destroy is deferred to the end of the frame, so the rest of this method still runs.
		if(HGameSceneMng.I.cSceneCurrent != HGameSceneMng.I.cSceneList[0]){
			DestroyObject(gameObject);
		}
		
		// Repeats until ShotGame is found; this increment is matched by the decrement in
		// OnDestroy.
		if(ShotGame == null){
				ShotGame = GameObject.Find((string)PhotonNetwork.masterClient.customProperties["sNickName"]);
				ShotGame.GetComponentInChildren<CMotionMng>().MissileLiveCnt++;
				if(ServerFunction.I.GetMasterControl()){
					eWho = E_WHO.E_ME;
					
				}
		}
		GetState().Execute(Time.deltaTime);
	}
	
	void	UpdateStates()
	{	
		switch(eWho)
		{
			case E_WHO.E_ME:
				int 			nTableSize = pMissileTable.GetLength(0);
				int				nRowSize = pMissileTable.GetLength(1);
				
				int				nMapCol = pnCheckStates[2];
				int				i;
				
				int				nCount = 0;
				
				// A set hit flag goes straight to state 1 with key 1, ahead of the table scan.
				if(nMapCol == 1){
					ChangeState(ref pcStates[1], 1);
					return;
				}
				
				// nCount only reaches 3 when all three columns match; e.g. flags {0,0,0} match row
				// 0 and select pcStates[0] with key 0.
				for(int k = 0; k < nTableSize; k++)
				{
					nCount = 0;
					for(i = 0; i < nRowSize - 1; i++)
					{
						if(pMissileTable[k, i] == pnCheckStates[i])
						{
							nCount++;				
							if(nCount == nRowSize - 1) 
							{
								ChangeState(ref pcStates[pMissileTable[k, nRowSize - 1]], k);
								return;
							}	
						}
					}
				}
				
				// No matching row falls back to state 0.
				ChangeState(ref pcStates[0], 0);
			break;
			
			// Copies on other clients never switch state here; a hit only stops the body in place.
			case E_WHO.E_OTHER:
				int				nCheckValue = pnCheckStates[2];
				
				if(nCheckValue == 1){
					gameObject.GetComponent<Rigidbody>().useGravity = false;
					transform.rigidbody.velocity = Vector3.zero;
				}
			break;
			
		}
		
	}
	
	void	KeyStateUpdate()
	{
		
	}
	
	/// <summary>
	/// Polls the map collision helper at the current position with the argument 5 and stores the
	/// result as 0 or 1, clearing any earlier flag when there is no contact.
	/// </summary>
	void					CollisonStateUpdate()
	{
		Vector3 				vPos;
		vPos = gameObject.transform.position;
		
		
		bCol = cUMCollision.CollisionMissile(vPos, 5);
		
			pnCheckStates[2] = System.Convert.ToInt32(bCol);
	}	
	
	/// <summary>
	/// Before ShotGame is known, every trigger is ignored; the shooter is excluded by comparing
	/// object names.
	/// </summary>
	void OnTriggerEnter(Collider other)
    {
		if(ShotGame != null){
	        if( other.tag == "Character" && ShotGame.name != other.name)
	        {
				pnCheckStates[2] = 1;
				gameObject.GetComponent<Rigidbody>().useGravity = false;
				transform.rigidbody.velocity = Vector3.zero;
	           	HitUnitName = other.transform.parent.name;
			}
		}
    }	
	
	
	/// <summary>
	/// Converts the world point to screen space, raycasts from the main camera against the Map
	/// layer and scales the hit's UV by the texture size to get texels. The shape is stamped
	/// centred there: 1 clears a texel, 2 paints LineColor only on texels still opaque, and other
	/// values leave it. One Apply uploads all changes.
	/// </summary>
	public bool				SetCircle(int[,] nShape, Vector2 col)
	{
		Texture2D		Tex2D_Map		= CUnitMapCollision.Tex2D_Map;
		Vector3				txcPos;
		
		txcPos = Camera.mainCamera.WorldToScreenPoint(col);
		
		
		RaycastHit				hit;
		int						LayerNum = 1 << LayerMask.NameToLayer("Map");
		
		Physics.Raycast(Camera.mainCamera.ScreenPointToRay((Vector2)txcPos), out hit, float.PositiveInfinity, LayerNum);
		Vector2					TexturePos = hit.textureCoord;
		TexturePos.x *= Tex2D_Map.width;
		TexturePos.y *= Tex2D_Map.height;

		//맵에  폭파물질 배침
		int				TexX = (int)TexturePos.x;
		int				TexY = (int)TexturePos.y;
		nBoomPosX = TexX;
		nBoomPosY = TexY;
		
		
		// Columns give the x half-span and rows the y half-span; for a 10x10 shape at texel
		// (300,200), h runs 295..304 and k 195..204, visiting shape indices 0..9.
		int				x = nShape.GetLength(1) / 2;
		int				y = nShape.GetLength(0) / 2;
		
		int				MinPosX = TexX - x;
		int				MaxPosX = TexX + x;
		int				MinPosY = TexY - y;
		int				MaxPosY = TexY + y;
		
		int				i = 0;
		int				j = 0;

		
		// j follows rows (k) and i follows columns (h); i restarts at 0 for each row.
		for(int k = MinPosY; k < MaxPosY; k++)
		{
			for(int h = MinPosX; h < MaxPosX; h++)
			{
				if(nShape[j, i] == 1)
				{		
					Tex2D_Map.SetPixel(h, k, ColorAlpha);
				}
				
				if(nShape[j, i] == 2)
				{
					if(Tex2D_Map.GetPixel(h, k).a != 0)
					Tex2D_Map.SetPixel(h, k, LineColor);
					
				}
				i++;
				
			}
			j++;
			i = 0;
		}
		
		
		Tex2D_Map.Apply();
		return true;
	}
	
	/// <summary>
	/// Same stamp as the overload above, but at given texel coordinates, with no raycast and no
	/// nBoomPosX/Y update.
	/// </summary>
	public bool				SetCircle(int[,] nShape, int nX, int nY)
	{
		Texture2D		Tex2D_Map		= CUnitMapCollision.Tex2D_Map;
		
		//맵에  폭파물질 배침
		int				TexX = nX;
		int				TexY = nY;
		
		
		int				x = nShape.GetLength(1) / 2;
		int				y = nShape.GetLength(0) / 2;
		
		int				MinPosX = TexX - x;
		int				MaxPosX = TexX + x;
		int				MinPosY = TexY - y;
		int				MaxPosY = TexY + y;
		
		int				i = 0;
		int				j = 0;

		
		for(int k = MinPosY; k < MaxPosY; k++)
		{
			for(int h = MinPosX; h < MaxPosX; h++)
			{
				if(nShape[j, i] == 1)
				{		
					Tex2D_Map.SetPixel(h, k, ColorAlpha);
				}
				
				if(nShape[j, i] == 2)
				{
					if(Tex2D_Map.GetPixel(h, k).a != 0)
					Tex2D_Map.SetPixel(h, k, LineColor);
					
				}
				i++;
				
			}
			j++;
			i = 0;
		}
		
		
		Tex2D_Map.Apply();
		return true;
	}
	
	/// <summary>
	/// col is used directly as a screen point. CollisionImg is a mask: exact opaque black clears
	/// the texel, and exact white paints this.LineColor where the map is still opaque. Every texel
	/// not given the outline is then multiplied by the matching CollisionEffectImg pixel, which
	/// tints remaining ground and keeps cleared texels at zero.
	/// </summary>
	public bool				SetEffectCircle(Texture2D CollisionImg, Texture2D CollisionEffectImg, Vector2 col)
	{
		Texture2D		Tex2D_Map		= CUnitMapCollision.Tex2D_Map;
		
		RaycastHit				hit;
		int						LayerNum = 1 << LayerMask.NameToLayer("Map");
		
		Physics.Raycast(Camera.mainCamera.ScreenPointToRay((Vector2)col), out hit, float.PositiveInfinity, LayerNum);
		Vector2					TexturePos = hit.textureCoord;
		TexturePos.x *= Tex2D_Map.width;
		TexturePos.y *= Tex2D_Map.height;

		//맵에  폭파물질 배침
		int				TexX = (int)TexturePos.x;
		int				TexY = (int)TexturePos.y;
		nBoomPosX = TexX;
		nBoomPosY = TexY;
		
		
		int				x = CollisionImg.width / 2;
		int				y = CollisionImg.height / 2;
		
		int				MinPosX = TexX - x;
		int				MaxPosX = TexX + x;
		int				MinPosY = TexY - y;
		int				MaxPosY = TexY + y;
		
		int				i = 0;
		int				j = 0;

		Color 			AlphaColor = Color.black;
		// This local shadows the LineColor field and serves only as the white mask colour; the
		// field is reached through this.LineColor.
		Color 			LineColor = Color.white;
		Color 			CheckColor = Color.black;
		
		bool 			LineColorCheck = false;	
		
		//맵에  폭파물질 배침
		for(int k = MinPosY; k < MaxPosY - 1; k++)
		{
			for(int h = MinPosX; h < MaxPosX - 1; h++)
			{
				CheckColor = Color.black;
				LineColorCheck = false;
				
				Color CheckImgColor = CollisionImg.GetPixel(i, j);
				
				if(CollisionImg.width <= i) continue;
				if(CollisionImg.height <= j) continue;
				
				
				if(
					CheckImgColor.r == AlphaColor.r && 
					CheckImgColor.g == AlphaColor.g && 
					CheckImgColor.b == AlphaColor.b && 
					CheckImgColor.a == AlphaColor.a)//isBlackColor
				{
					CheckColor = ColorAlpha;						
					Tex2D_Map.SetPixel(h, k, CheckColor);	
				}
					
				else if(
						CheckImgColor.r == LineColor.r && 
						CheckImgColor.g == LineColor.g && 
						CheckImgColor.b == LineColor.b && 
						CheckImgColor.a == LineColor.a)//isWhiteColor
				{
					if(Tex2D_Map.GetPixel(h, k).a != 0)
					{
						LineColorCheck = true;						
						CheckColor = this.LineColor;						
						Tex2D_Map.SetPixel(h, k, CheckColor);	
					}
						
					else
						CheckColor = Tex2D_Map.GetPixel(h, k);
				}
				
				if(!LineColorCheck)
				{
					
					// Multiplication is per component, so alpha is also scaled by the effect
					// pixel's alpha.
					CheckColor = Tex2D_Map.GetPixel(h, k) * CollisionEffectImg.GetPixel(i, j);					
					Tex2D_Map.SetPixel(h, k, CheckColor);
				}
				
				i++;
				
			}
			j++;
			i = 0;
		}
		
		
		Tex2D_Map.Apply();
		return true;
	}	
	
	/// <summary>
	/// Texel-coordinate effect stamp with no raycast and no nBoomPosX/Y update; each texel is first
	/// written back (transparent for black, outline or unchanged otherwise), then multiplied by the
	/// effect pixel unless the outline was painted.
	/// </summary>
	public bool				SetEffectCircle(Texture2D CollisionImg, Texture2D CollisionEffectImg, int nX, int nY)
	{
		Texture2D		Tex2D_Map		= CUnitMapCollision.Tex2D_Map;
		
		//맵에  폭파물질 배침
		int				TexX = nX;
		int				TexY = nY;
		
		
		int				x = CollisionImg.width / 2;
		int				y = CollisionImg.height / 2;
		
		int				MinPosX = TexX - x;
		int				MaxPosX = TexX + x;
		int				MinPosY = TexY - y;
		int				MaxPosY = TexY + y;
		
		int				i = 0;
		int				j = 0;

		//맵에  폭파물질 배침
		for(int k = MinPosY; k < MaxPosY - 1; k++)
		{
			for(int h = MinPosX; h < MaxPosX - 1; h++)
			{
				Color 		CheckColor = Color.black;
				bool		LineColorCheck = false;
				
				if(CollisionImg.width <= i) continue;
				if(CollisionImg.height <= j) continue;
				
				
				if(CollisionImg.GetPixel(i, j) == Color.black){				
					CheckColor = ColorAlpha;
				}
				
				else if(CollisionImg.GetPixel(i, j) == Color.white){
					if(Tex2D_Map.GetPixel(h, k).a != 0)
					{
						LineColorCheck = true;						
						CheckColor = this.LineColor;						
					}
						
					else
						CheckColor = Tex2D_Map.GetPixel(h, k);
				}

				else
				{
					CheckColor = Tex2D_Map.GetPixel(h, k);
				}
				
				Tex2D_Map.SetPixel(h, k, CheckColor);
				
				if(!LineColorCheck)
				{
					
					CheckColor = Tex2D_Map.GetPixel(h, k) * CollisionEffectImg.GetPixel(i, j);					
					Tex2D_Map.SetPixel(h, k, CheckColor);
				}
				
				i++;
				
			}
			j++;
			i = 0;
		}
		
		
		Tex2D_Map.Apply();
		return true;
	}	
	
	
	public int			Damage(Vector3 missle, Vector3 Pos, float raduis)
	{
		int				i = 0;
		bool			check = false;
		// A square bounds test first; Distance can still exceed the radius in the corners, giving
		// negative damage that is clamped to zero.
		if(		Pos.x < missle.x + raduis 
		   	&&		Pos.x > missle.x - raduis 
		   	&&		Pos.y < missle.y + raduis  
		   	&&		Pos.y > missle.y - raduis )
		{	
			check = true;	
		}
		
		if(check == true)
		{		
			// Only x and y count, since both points convert to Vector2. With raduis 50, fDamage
			// 100 and a target 20 away: (50 - 20) / 50 * 100 = 60, then truncated to int.
			float nowsub = Mathf.Abs(Vector2.Distance(missle, Pos));
			float damage = (raduis - nowsub) / raduis * fDamage;
			i = Mathf.Max(0, (int)damage);
			
			return i;
		}
		else
		{
			return i;
		}
	}
	
	
	/// <summary>
	/// Returns the direction of vDrt in degrees, counterclockwise from +x, from 0 up to 360. After
	/// negation the dot with (-1,0,0) equals x/|v| of the original, and acos gives the unsigned
	/// angle; downward travel is mirrored to 360 minus it. Velocity (0,-1) gives 90 mirrored to
	/// 270, (1,1) gives 45, and zero normalizes to zero, giving 90.
	/// </summary>
	private float				CalAngle(Vector3 vDrt)
	{
		Vector3 baseVec = new Vector3(-1, 0, 0);
		
		vDrt = -1 * vDrt;
 
    	Vector3 normDrt= Vector3.Normalize(vDrt); 
		
	    float targetDist = Vector3.Dot(baseVec, normDrt);
		float rotate;
		
		
		if(vDrt.y > 0)
		{
			rotate = (Mathf.PI * 2 - Mathf.Acos(targetDist));
			return rotate * Mathf.Rad2Deg;
		}
		
		else if(vDrt.y < 0)
		{
			rotate = Mathf.Acos(targetDist);
			return rotate * Mathf.Rad2Deg;
		}
		else
		{
			rotate = Mathf.Acos(targetDist);
			return rotate * Mathf.Rad2Deg;
		}
		
	}	
	
	
	/// <summary>
	/// Copies on other clients report their name to cMapBoomPos; a map-out seen by the master
	/// client is sent to the others by RPC, or handled directly by ServerFunction when offline.
	/// </summary>
	void OnDestroy(){
		
		ShotGame.GetComponentInChildren<CMotionMng>().MissileLiveCnt--;
		
		if(eWho == E_WHO.E_OTHER){
			cMapBoomPos.BoomCheck(transform.name);
		}
		if(MapOut == true){
			
			if(ServerFunction.I.GetMasterControl()){
				if(ServerFunction.I.UseNetwork){
					ServerRPCMng.I.MissileMapOutRPC(PhotonTargets.Others, gameObject.name);	
				}
				else if(!ServerFunction.I.UseNetwork){
						ServerFunction.I.MissileMapOut(gameObject.name);
				}
			}
		}	
	}
}
