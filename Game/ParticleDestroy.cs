/*
 * Destroys this object's parent whenever this object is destroyed.
 */
using UnityEngine;

public class ParticleDestroy : MonoBehaviour {
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
	
	void OnDestroy ()
	{		
		DestroyObject(this.gameObject.transform.parent.gameObject);
	}
}
