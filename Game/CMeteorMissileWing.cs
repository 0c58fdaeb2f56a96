/*
 * Flight state: Enter launches the body at the manager's fAngle and fPower with gravity. Each
 * Execute turns it to the travel direction, adds a constant random downward force, and sets MapOut
 * and destroys it outside the play bounds.
 */
using UnityEngine;

public class CMeteorMissileWing : CState 
{
	
	Vector3							PosVec3;
	float							fSpeed;
	
	bool							bMapCol;
	float							fRadius;
	
	//private
	private CMeteorMissileMng				cMng;
	
	public							CMeteorMissileWing(){}
	
	private float accel;
	
	public void Start()
	{
		cMng = GetComponent<CMeteorMissileMng>();
		if(cMng == null) return;
		
		// A value between -500 and -100, chosen once per missile.
		accel = Random.RandomRange(-100f, -500f);
	}
	
	public override void Enter()
	{
		cMng = GetComponent<CMeteorMissileMng>();
		if(cMng == null) return;
		
		transform.localEulerAngles = new Vector3(0, 0, cMng.fAngle);
		
		rigidbody.AddForce(transform.up * cMng.fPower);
		rigidbody.useGravity = true;
		
	}
	
	public override void Execute(float fDt)
	{
		if(transform.position.x < -200 || transform.position.x > 1224){
			cMng.MapOut = true;
			DestroyObject(gameObject);
		}
		
		if(transform.position.y > 500 || transform.position.y < -631){
			cMng.MapOut = true;
			DestroyObject(gameObject);
		}
		transform.localEulerAngles = new Vector3(0, 0, cMng.fRotate);
		rigidbody.AddForce(0, accel, 0);
	}
	
	
	public override void Exit()
	{
		 
	}
	
	public override string GetClassName()
	{
		return "CMeteorMissileWing";
	}
}
