/*
 * Moves the camera toward the object in TargetGame every frame while keeping its own z. With
 * bFlowMode off it chases the target almost at once. With it on, x and y move separately through
 * MoveX and MoveY, and the CCameraCollision edge checks decide whether each axis may move, so a
 * camera resting on a limit only moves back inward. When the followed object is the local player's
 * own, several closeness tests clear TargetGame and call CCameraManager.SetFree(true,false), which
 * turns on free mode without changing zoom.
 */
using UnityEngine;

public class CCameraTarget : MonoBehaviour {
	/// <summary>
	/// Static, so other scripts such as CShakeCamera can set the follow target without a reference
	/// to this component; null stops all following.
	/// </summary>
	public static	GameObject			TargetGame;		// 타겟 타입을 받는 부분 : 카메라의 추적 타깃이 오브젝트가 된다.
	public			float				fSpeed	=	5.0f;	// 카메라의 이동 스피드가 된다.
	public			bool				bFlowMode;			// 카메라 리턴 타입
	private			Vector3				vec3ColPos;			// 리턴했을때 그곳의 좌표를 담는다.
	private			Vector3				disTarget;			// 오브젝트의 타겟점을 담는다.

	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update() {
		if (TargetGame != null) {
			Vector3 target									=	TargetGame.transform.position;
															target.z 	= transform.position.z;	// 카메라의 Z축 값은 변경하지 않는다.
			
			// bFlowMode가 False일 때
			if (!bFlowMode) {
				// Lerp clamps its factor to 1, so at 50 frames per second the factor 0.02 × 100 =
				// 2 puts the camera exactly on the target each frame.
				transform.position							=	Vector3.Lerp(transform.position, target, Time.deltaTime * 100);
			}
			else if (bFlowMode)	{
				// 타깃이 나(탱크)일 경우
				if (TargetGame == FindMyObject.I.MeObject) {
					// Each edge check also writes the clamped coordinate into CCameraCollision's
					// fix position. While the camera is pinned to a side, following ends once the
					// absolute y values of camera and target differ by less than 1.
					if (CCameraCollision.I.CollisionRight()
					 || CCameraCollision.I.CollisionLeft()) {
						
						float	TempPos					=	Mathf.Abs(transform.position.y) - Mathf.Abs(target.y);
						if (Mathf.Abs(TempPos) < 1) {
							TargetGame					=	null;
							CCameraManager.I.SetFree(true,false);
						}
					}
					
					if (CCameraCollision.I.CollisionTop()
					 || CCameraCollision.I.CollisionBottom()) {
						
						float	TempPos					=	Mathf.Abs(transform.position.x) - Mathf.Abs(target.x);
						if (Mathf.Abs(TempPos) < 1) {
							TargetGame					=	null;
							CCameraManager.I.SetFree(true,false);
						}
					}
					
					// In a corner, following ends only while the distance to the target is between
					// 7 and 10 units.
					if (CCameraCollision.I.CollisionRight()) {
						if (CCameraCollision.I.CollisionBottom() || CCameraCollision.I.CollisionTop()) {
							if (Vector3.Distance(transform.position, target) < 10.0 &&
								Vector3.Distance(transform.position, target) > 7.0) {
								TargetGame				=	null;
								CCameraManager.I.SetFree(true,false);
							}
						}
					}
					
					if (CCameraCollision.I.CollisionLeft()) {
						if (CCameraCollision.I.CollisionBottom() || CCameraCollision.I.CollisionTop()) {
							if (Vector3.Distance(transform.position, target) < 10.0 &&
								Vector3.Distance(transform.position, target) > 7.0 ) {
								TargetGame					=	null;
								CCameraManager.I.SetFree(true,false);
							}
						}
					}
					// Within 2 units, following ends on the local player's turn, or on another
					// player's turn once a single touch is down.
					if (Vector3.Distance(transform.position, target) < 2.0 &&
					    TurnManager.I.GetNowTurn() == FindMyObject.I.MeObject) {
						TargetGame						=	null;
						CCameraManager.I.SetFree(true,false);
					}
					else if (Vector3.Distance(transform.position, target) < 2.0 &&
					         TurnManager.I.GetNowTurn() != FindMyObject.I.MeObject &&
					         CTouchManager.touchCount == 1) {
						TargetGame						=	null;
						CCameraManager.I.SetFree(true,false);
					}
				}

				// An axis moves freely between its limits; at a limit it moves only if the target
				// lies inward.
				if(!CCameraCollision.I.CollisionLeft() && !CCameraCollision.I.CollisionRight()) {
					MoveX(target.x);
				}
				if(CCameraCollision.I.CollisionLeft()) {
					if(target.x > transform.position.x) {
						MoveX(target.x);
					}
				}
				if(CCameraCollision.I.CollisionRight()) {
					if(target.x < transform.position.x) {
						MoveX(target.x);
					}
				}
				
				if(!CCameraCollision.I.CollisionTop() && !CCameraCollision.I.CollisionBottom()) {
					MoveY(target.y);
					}
				if(CCameraCollision.I.CollisionTop()) {
					if(target.y < transform.position.y) {
						MoveY(target.y);
					}
				}
				if(CCameraCollision.I.CollisionBottom()) {
					if(target.y > transform.position.y) {
						MoveY(target.y);
					}
				}

			}
		}
	}

	/// <summary>
	/// With fSpeed 5 and a 0.02 s frame the factor is 0.1, so a camera at x 0 heading for 100 moves
	/// to 10, then is clamped into LeftCol..RightCol.
	/// </summary>
	void MoveX(float target) {
		float Lerping					=	Mathf.Lerp(transform.position.x, target, Time.deltaTime * fSpeed);
		if (CCameraCollision.I.RightCol <= Lerping) {
			Lerping = CCameraCollision.I.RightCol;
		}
		if (CCameraCollision.I.LeftCol >= Lerping) {
			Lerping = CCameraCollision.I.LeftCol;
		}
		transform.position				=	new Vector3(Lerping, transform.position.y, transform.position.z);
	}
	
	/// <summary>
	/// There is no clamp here; vertical limits are kept only by the checks in Update.
	/// </summary>
	void MoveY(float target) {
		float Lerping					=	Mathf.Lerp(transform.position.y, target, Time.deltaTime * fSpeed);
		transform.position				=	new Vector3(transform.position.x, Lerping, transform.position.z);
	}
}
