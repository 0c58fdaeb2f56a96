/*
 * Launches a missile with a single force when the state is entered, then on every update destroys
 * it and sets MapOut once it leaves the area x 0 to 1024, y -1024 to 500.
 */
using UnityEngine;

public class CMissileEvent : CState
{	
	private Vector3		PosVec3;
	private float		fSpeed;
	private bool		 bMapCol;
	private float		fRadius;
	
	private CMissileMng			cMng;
	
	
	public   CMissileEvent() {}
	
	
	public void Start() {
		cMng = GetComponent<CMissileMng>();
	}
	
	
	public override void Enter()
	{
		if ( cMng == null )
			return;
		
		// A single impulse along the missile's local right axis, scaled by fPower.
		rigidbody.AddForce( transform.right * cMng.fPower );
		
		
	}
	
	
	public override void Execute(float fDt)
	{
		// Leaving either bound sets MapOut before destruction, which lets the manager tell leaving
		// the map apart from an impact.
		if ( transform.position.x < 0.0f || transform.position.x > 1024.0f ) {
			cMng.MapOut	= true;
			DestroyObject(this.gameObject);
		}
		
		if ( transform.position.y > 500.0f || transform.position.y < -1024.0f ) {
			cMng.MapOut	= true;
			DestroyObject(this.gameObject);
		}
	}
	
	
	public override void Exit()
	{
	}
	
	
	public override string GetClassName()
	{
		return "CMissileEvent";
	}
}
