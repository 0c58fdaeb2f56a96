using UnityEngine;

/// <summary>
/// Drives the main camera, the background parallax camera and the minimap cameras. It handles free
/// one-finger dragging and the zoom, which is the field of view eased toward curzoom.
/// </summary>
public class CCameraManager : MonoBehaviour {
	public 	Camera		MapCamera;										// 미니맵 카메라
	public 	Camera		MapBackCamera;									// 미니맵 뒷배경 카메라
	public 	Camera		MapFrontCamera;									// 미니맵 앞배경 카메라
	public	Behaviour	TargetScript;									// 현재 카메라에게 부여된 타깃 스크립트
	public	GameObject	BackgroundCamera;								// 백그라운드 카메라 줌 인아웃에 사용
	public	int			MaxZoom;										// 클수록 멀어짐 (캐릭터가 자유롭게 뛰어다닐때)
	public	int			MinZoom;										// 작을수록 축소됨 (유튜브 영상을 볼때)
	public	float		smooth;											// 이동 보간 수치
	public	float		Zoomsmooth;										// Zoom 보정 수치
	public	float		curzoom;										// 현재 줌인지 아웃인지
	public	bool		OutRoom;										// 맵보기 활성화시 True
	
	private float minDist;												// 두 손가락 길이 체크 최소
	private float maxDist;												// 두 손가락 길이 체크 최대
	private float moveFactor;											// 가변적인 줌 수치
	private Vector2 curDist;											// 현재 손가락ADN손가락B의 거리
	private Vector2 prevDist;											// 이전 손가락ADN손가락B의 거리

	private	Touch	touch2;
	private	Touch	touch;
	
	private	Vector2		BeginPos;										// 터치한 화면의 가장 첫 위치
	public	bool		TouchBegin;										// 드래그가 시작되었는지 체크
	private	Vector2		CameraBeginPos;									// 카메라가 처음에 가지고 있던 위치	
	public	Vector3		OneTouchTarget;									// 원터치 이동시 이동할 타깃 Vector3
	public	Vector3		BGOneTouchTarget;								// 백그라운드 타깃 Vector3
	public	Vector3		TempCamera;										// 확대 중심선을 찾기 위한 바뀌기 전의 Vector3
	
	public	bool bFree;													// 프리무버 On Off 연산을 위한 함수 
	public	Vector3 CaemraFixPos;

	private static CCameraManager m_Instance = null;
	public static CCameraManager	I {
		// 생성된 인스턴스가 없으면 null 오류 나지 않게 리턴
		get {
			// 싱글톤이 할당된 변수가 비어있는지?
			if(null == m_Instance) {
				// 씬상에 띄워져 있는 인스턴스 가져오기
				m_Instance = FindObjectOfType(typeof(CCameraManager)) as CCameraManager;
			}
			return m_Instance;
		}
	}
	
	void Start () {
		BackgroundCamera									=	GameObject.Find("BackgroundCamera");
		curzoom												=	40;
		moveFactor											=	1f;
		TouchBegin											=	false;
		SetFree(true);
		// 터치 목적지를 이닛시킴
		OneTouchTarget		=	new Vector3(512,-512,transform.position.z);
	}
	
	void Update () {
		// The background camera follows at one tenth of the main camera's offset from (512, -512).
		// For example, x = 612 gives a background x of 10.
		BGOneTouchTarget.x									=	(transform.position.x - 512)*0.1f;
		BGOneTouchTarget.y									=	(transform.position.y + 512)*0.1f;
		BGOneTouchTarget.z									=	0;
		BackgroundCamera.transform.localPosition			=	Vector3.Lerp(BackgroundCamera.transform.localPosition ,
																			  BGOneTouchTarget,
																			  Time.deltaTime * smooth * 10);
		// The background field of view shrinks as the zoom moves away from MaxZoom. For example,
		// MaxZoom 60 and curzoom 40 give 40 - 2 = 38.
		BackgroundCamera.camera.fov							=	Mathf.Lerp(
																			  BackgroundCamera.camera.fov,
																			  40-((MaxZoom-curzoom)*0.1f),
																			  Time.deltaTime * Zoomsmooth);
		// When OutRoom is false, the camera is pinned at CaemraFixPos and every camera eases to a
		// field of view of 40.
		if (!OutRoom) {
			bFree = false;
			Camera.mainCamera.transform.GetComponent<CCameraTarget>().enabled = false;
			Camera.mainCamera.transform.position			=	CaemraFixPos;
			camera.fieldOfView 								=	Mathf.Lerp(camera.fieldOfView ,
																			  40,
																			  Time.deltaTime * Zoomsmooth);
			// The minimap cameras lerp from the main camera's field of view, not their own, so
			// they track it each frame.
			MapCamera.fieldOfView							=	Mathf.Lerp(camera.fieldOfView,
																			  40,
																			  Time.deltaTime * Zoomsmooth);
			MapBackCamera.fieldOfView						=	Mathf.Lerp(camera.fieldOfView ,
																			  40,
																			  Time.deltaTime * Zoomsmooth);
			MapFrontCamera.fieldOfView						=	Mathf.Lerp(camera.fieldOfView ,
																			  40,
																			  Time.deltaTime * Zoomsmooth);
		}
		else if (TurnManager.I.GetUpdateTurn()) {
			// Dragging only happens in free mode with exactly one touch, and only while the turn
			// is updating.
			if (bFree && CTouchManager.touchCount == 1) {
				// 타깃에게 할당된 스크립트를 꺼준다.
				TargetScript.enabled = false;
				OneTouchMoveCamera(0);
			}

			camera.fieldOfView                                  =       Mathf.Lerp(
																				   camera.fieldOfView,
																				   curzoom,
																				   Time.deltaTime * Zoomsmooth);
			MapCamera.fieldOfView                               =       Mathf.Lerp(
																				   camera.fieldOfView,
																				   curzoom,
																				   Time.deltaTime * Zoomsmooth);
			MapBackCamera.fieldOfView                           =       Mathf.Lerp(
																				   camera.fieldOfView,
																				   curzoom,
																				   Time.deltaTime * Zoomsmooth);
			MapFrontCamera.fieldOfView                          =       Mathf.Lerp(
																				   camera.fieldOfView,
																				   curzoom,
																				   Time.deltaTime * Zoomsmooth);
			
			// The camera only moves toward OneTouchTarget after a drag has begun.
			if (TouchBegin) {
				transform.position			=	Vector3.Lerp(transform.position, OneTouchTarget, Time.deltaTime * smooth);
			}
		}
	}
	
	// 카메라 IS 프리 무버냐, 프리 무버가 아니면 타깃 스크립트가 돈다
	// 카메라의 프리 모드 셋
	public void SetFree(bool free) {
		bFree	=	free;
		if (!bFree) {
			curzoom		=	MaxZoom;
			TargetScript.enabled = true;
			TouchBegin	=	false;
		}
		else if (bFree) {
			curzoom		=	MinZoom;
			TargetScript.enabled = false;
		}
	}
	
	// 카메라 프리 모드 셋 줌 변경 여부 옵션
	public void SetFree(bool free, bool Zoom) {
		bFree = free;
		if(!bFree) {
			if (Zoom) {
				curzoom		=	MaxZoom;
			}
			TargetScript.enabled = true;
			TouchBegin	=	false;
		}
		else if (bFree) {
			if (Zoom) {
				curzoom		=	MinZoom;
			}
			TargetScript.enabled = false;
		}
	}
	
	// 스크립트 On Off
	public void SetTargetScript(bool Target) {
		TargetScript.enabled = Target;
	}
	
	// 한손가락 클릭(드래그)
	public void OneTouchMoveCamera(int cnt) {
		TouchPhaseEnum phase;
		if (CTouchManager.GetTouchPhase(cnt, out phase)) {
			switch (phase) {
				// 손가락을 화면에 처음 대었을 때
				case TouchPhaseEnum.BEGAN :
					TouchBegin									=	true;
					CTouchManager.GetTouchPos(cnt, out BeginPos);
					CameraBeginPos								=	transform.position;
					
					// This vector is always zero, so on a touch begin the target is just the
					// current camera position.
					Vector2		BeginVec2						=	new Vector2(BeginPos.x - BeginPos.x,
																				  BeginPos.y - BeginPos.y);					
					OneTouchTarget								=	new Vector3(CameraBeginPos.x - BeginVec2.x,
																				  CameraBeginPos.y - BeginVec2.y,
																				  transform.position.z);
					break;
				// 손가락이 움직였을 때
				case TouchPhaseEnum.MOVED :
					Vector2 MoveVec2;
					CTouchManager.GetTouchPos(cnt, out MoveVec2);
					
					Vector2		TemptVec2						=	(new Vector3(MoveVec2.x - BeginPos.x,
																				 MoveVec2.y - BeginPos.y)*0.5f);
					OneTouchTarget								=	new Vector3(CameraBeginPos.x - TemptVec2.x,
																				  CameraBeginPos.y - TemptVec2.y,
																				  transform.position.z);
					break;
			}
		}
	}
	
	void OnGUI() {
	}
}
