/*
 * Rotates this arrow about z each frame to point from its own position toward Target. It aims at a
 * point 10 units below the target, the same offset IndicatorMng uses when placing arrows below the
 * local player.
 */
using UnityEngine;

public class IndicatorDir : MonoBehaviour {

    public GameObject Target;
    public Vector3 TargetPos;    
    public float posZ;
    public float fAngle;
    private Vector3 Angle;	

	void Start () {		
	}
	
	void Update () {
        if(Target != null )
        {
            TargetPos = Target.transform.position;
            TargetPos.y -= 10.0f;            
            fAngle = getAngle(this.transform.position, TargetPos);                        
            Angle = this.transform.localEulerAngles;
            Angle.z = fAngle;            
            this.transform.localEulerAngles = Angle;
        }
    }

    public float getAngle(int x1, int y1, int x2, int y2)
    {
        int diffx = x2 - x1;
        int diffy = y2 - y1;

        // Atan2 takes x first, so the angle is measured from +y and negated into a z rotation.
        // Example: a target 10 to the right at the same height gives Atan2(10,0) = 90, returned as
        // -90, turning the arrow from up to right.
        float yaw = Mathf.Atan2(diffx, diffy);
        float degree = yaw * 180.0f / Mathf.PI;
        degree = degree * (-1.0f);

        return degree;
    }    

        public float getAngle(Vector3 vec1, Vector3 vec2)
    {
        // Coordinates are truncated to whole units, so offsets under one unit do not change the
        // angle.
        int x1 = (int)vec1.x;
        int y1 = (int)vec1.y;

        int x2 = (int)vec2.x;
        int y2 = (int)vec2.y;

        int diffx = x2 - x1;
        int diffy = y2 - y1;

        float yaw = Mathf.Atan2(diffx, diffy);
        float degree = yaw * 180.0f / Mathf.PI;
        degree = degree * (-1.0f);

        return degree;
    }
}
