using UnityEngine;

/// <summary>
/// Keeps the main camera inside the rectangle LeftCol..RightCol by BottomCol..TopCol. Each
/// Collision method also writes the clamped edge into FixPos as a side effect.
/// </summary>
public class CCameraCollision : MonoBehaviour {
	public	int			LeftCol;					// 기본좌표가 아닌 이동된 이후의 좌표
	public	int			RightCol;					// 기본좌표가 아닌 이동된 이후의 좌표
	public	int			TopCol;						// 기본좌표가 아닌 이동된 이후의 좌표
	public	int			BottomCol;					// 기본좌표가 아닌 이동된 이후의 좌표

	private	bool				Left						=	false;			// 카메라의 충돌체크 왼쪽
	private	bool				Right						=	false;			// 카메라의 충돌체크 오른쪽
	private	bool				Top							=	false;			// 카메라의 충돌체크 상단
	private	bool				Bottom						=	false;			// 카메라의 충돌체크 하단
	private	Vector3				FixPos;												// 고정할 좌표
	private	GameObject			TempTarget;

	private static CCameraCollision m_Instance = null;
	public static CCameraCollision	I {
		// 생성된 인스턴스가 없으면 null 오류 나지 않게 리턴
		get {
			// 싱글톤이 할당된 변수가 비어있는지?
			if(null == m_Instance) {
				// 씬상에 띄워져 있는 인스턴스 가져오기
				m_Instance = FindObjectOfType(typeof(CCameraCollision)) as CCameraCollision;
				if(null == m_Instance){
					return null;
				}
			}
			return m_Instance;
		}
	}

	void Start () {
		FixPos				=	Vector3.zero;
	}

	void Update () {
		// 충돌처리를 먹여줌
		if (CollisionLeft() || CollisionRight()) {
			// FixPos.x was just set by CollisionLeft or CollisionRight, and here y is taken from
			// the current position. The drag target is then reset so dragging does not pull the
			// camera past the edge.
			FixPos.y								=	transform.position.y;
			FixPos.z								=	transform.position.z;
			Camera.mainCamera.transform.position	=	FixPos;
			CCameraManager.I.OneTouchTarget			=	transform.position;
		}
		if (CollisionTop() || CollisionBottom()) {
			// Same clamping for the vertical edges. If a corner is hit, both blocks run in the
			// same frame.
			FixPos.x								=	transform.position.x;
			FixPos.z								=	transform.position.z;
			Camera.mainCamera.transform.position	=	FixPos;
			CCameraManager.I.OneTouchTarget			=	transform.position;
		}
	}

	// 왼쪽 충돌체크
	public bool CollisionLeft() {
		// Each of these checks also sets FixPos, so calling one only to test it still changes
		// FixPos.
		if (transform.position.x <= LeftCol) {
			FixPos.x	=	LeftCol;
			return true;
		}
		else {
			return false;
		}
	}

	// 오른쪽 충돌체크
	public bool CollisionRight() {
		if (transform.position.x >= RightCol) {
			FixPos.x	=	RightCol;
			return true;
		}
		else {
			return false;
		}
	}

	// 상단 충돌체크
	public bool CollisionTop() {
		if (transform.position.y >= TopCol) {
			FixPos.y	=	TopCol;
			return true;
		}
		else {
			return false;
		}
	}

	// 하단 충돌 체크
	public bool CollisionBottom() {
		if (transform.position.y <= BottomCol) {
			FixPos.y	=	BottomCol;
			return true;
		}
		else {
			return false;
		}
	}
}
