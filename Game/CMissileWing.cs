/*
 * Flight state for a missile. On Enter it turns the object to the manager's fAngle and pushes it
 * with fPower under gravity. On each Execute it removes the missile outside the play bounds, turns
 * it to fRotate and adds wind.
 */
using UnityEngine;


public class CMissileWing : CState 
{
	private Vector3 PosVec3;
	private float fSpeed;
	private bool bMapCol;
	private float fRadius;
	private CMissileMng cMng;

	public static bool dragShow = true;
	public void Start() 
	{
		cMng = this.GetComponent<CMissileMng>() as CMissileMng;
		
		if (cMng == null) {
			return;
		}

		dragShow = true;

	}
	
	
	public override void Enter()
	{
		cMng = this.GetComponent<CMissileMng>() as CMissileMng;
		
		if (cMng == null) 
		{
			return;
		}
		
		this.transform.localEulerAngles = new Vector3(0.0f, 0.0f, cMng.fAngle);
		// The force acts along the local up axis, so the z angle just set decides the launch
		// direction.
		this.rigidbody.AddForce( this.transform.up * cMng.fPower);
		this.rigidbody.useGravity = true;

	}
	
	public override void Execute(float fDt)
	{

		if (cMng.SingleGame == false) 
		{
			// In multiplayer only the client controlling the missile removes it; setting MapOut
			// first lets OnDestroy count it.
			if(cMng.eWho == E_WHO.E_ME || (cMng.eWho == E_WHO.E_AI && ServerFunction.I.GetMasterControl()))
			{
				if(this.transform.position.x < -200.0f || this.transform.position.x > 1224.0f)
				{
					cMng.MapOut = true;
					Destroy(this.gameObject);
				}
				if(this.transform.position.y > 500.0f || this.transform.position.y < -631.0f)
				{
					cMng.MapOut = true;
					Destroy(this.gameObject);
				}
			}
		}

		else if (cMng.SingleGame == true) 
		{
			// Single-player bounds check only x.
			if(this.transform.position.x < -180.0f || this.transform.position.x > 180.0f)
			{
				cMng.MapOut = true;
				Destroy(this.gameObject);
			}
		}

		this.transform.localEulerAngles = new Vector3(0.0f, 0.0f, cMng.fRotate);

		if(cMng.IgnoreWind == false)
			this.rigidbody.AddForce(cMng.fWind, 0.0f, 0.0f);


		
	}
	
	public override void Exit()
	{
		
	}
	
	
	public CMissileWing()
	{
		
	}
	
	public override string GetClassName()
	{
		return "CMissileWing";
	}
	

}
