/*
 * Each time it is enabled on the master client, it picks a random x and y between StartPos and
 * EndPos (z stays 0), a random power and a random angle. It asks ServerFunction to create a meteor
 * missile from those values and then disables itself.
 */
using UnityEngine;

public class CMeteorMissileCreate : MonoBehaviour 
{
	public Vector3 StartPos;
	public Vector3 EndPos;
	
	public float MinPower;
	public float MaxPower;
	
	public float StartAngle;
	public float EndAngle;
	
	private void Start () 
	{
	}

	void OnEnable () 
	{	
		if(ServerFunction.I.GetMasterControl())
		{
			Vector3 tPos = Vector3.zero;
			float tPower = 0; 	float tAngle = 0;
			
			tPos.x = Random.Range(StartPos.x,EndPos.x);
			tPos.y = Random.Range(StartPos.y,EndPos.y);
			
			tPower = Random.Range(MinPower,MaxPower);
			tAngle = Random.Range(StartAngle,EndAngle);
			
			SetMissile(tPos,tPower,tAngle);
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void SetMissile(Vector3 pos,float power,float angle)
	{
		ServerFunction.I.CreateMeteorMissile(pos,power,angle);
		
		// Disabling makes each enable spawn exactly one missile; enabling the component again
		// spawns another.
		enabled = false;
		
		return;
	}
}
