using UnityEngine;

/// <summary>
/// Spins the object around Z at fSpeed degrees per second.
/// </summary>
public class HRotationObject : MonoBehaviour 
{
    public float    fSpeed = 1.0f;
    public bool     bInverse = false;
    
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        if ( bInverse )
        {
            // Multiplying by deltaTime keeps the speed independent of the frame rate.
            transform.Rotate( new Vector3( 0, 0, Time.deltaTime * -fSpeed ) );
        }
        else
        {
            transform.Rotate( new Vector3( 0, 0, Time.deltaTime * fSpeed ) );
        }
    }
}
