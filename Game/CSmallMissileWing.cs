/*
 * Flight state of a small missile. Enter sets the z rotation to cMng.fAngle, applies cMng.fPower
 * once along local up and turns on gravity. Execute removes the missile with MapOut set once it
 * leaves the bounds, then reapplies cMng.fRotate and the wind each frame.
 */
using UnityEngine;

public class CSmallMissileWing : CState
{
	Vector3 PosVec3;
	
	float fSpeed ; 
    bool bMapCol ;
	float fRadius ;
	
	CMissileMng cMng;
	
	// Constructor
	public CSmallMissileWing(){
	}

	public void Start()
	{
      
  		cMng = GetComponent<CMissileMng>();

		if(cMng == null)
		{
			return;
		}
	}

	// Called when FSM enters into the state
	public override void Enter()
	{

   		cMng = GetComponent<CMissileMng>();

		if( cMng == null)
		{
			return;
		}
	
		transform.localEulerAngles = new Vector3( 0f, 0f, cMng.fAngle );
       	
		rigidbody.AddForce(transform.up * cMng.fPower );
        rigidbody.useGravity = true  ;
	}
	
	// Called each frame
	public override void Execute(float fDt)
	{
		if(!cMng.SingleGame)
		{
			if(cMng.eWho == E_WHO.E_ME 
				|| (cMng.eWho == E_WHO.E_AI && ServerFunction.I.GetMasterControl()) )
			{
		        // Networked bounds are x from -200 to 1224 and y from -631 to 500, checked only by
		        // the owner or, for AI missiles, by the master client.
		        if(transform.position.x < -200f || transform.position.x > 1224f )
		        {
		            cMng.MapOut = true;

		            DestroyObject(gameObject);
           
		        }

		        if(transform.position.y > 500f || transform.position.y < -631f )
		        {
		            cMng.MapOut = true;

		            DestroyObject(gameObject);
           
		        }
				
		    }
		}
		else if(cMng.SingleGame)
		{
			// Single-player games check only x within -180 to 180; y is not bounded.
			if(transform.position.x < -180f || transform.position.x > 180f )
	        {
	            cMng.MapOut = true;
				
	            DestroyObject(gameObject);
           
	        }
		}
        
		
        transform.localEulerAngles = new Vector3( 0f, 0f, cMng.fRotate );
				
        if( !cMng.IgnoreWind )
        {
            // The wind is added as a continuous horizontal force every frame unless IgnoreWind is
            // set.
            rigidbody.AddForce(cMng.fWind,0f,0f);
        }
	
	}

	// Called when exiting the state
	public override void Exit()
	{		
		
	}
	
	// Return 
	public override string GetClassName()
	{
		return "CSmallMissileWing";
	}
}
