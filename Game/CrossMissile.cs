/*
 * Swings the object back and forth along its local up axis at CrossPower units per second. The
 * first swing lasts CrossTime and later ones twice as long, so with CrossTime 1 it moves up 1 s,
 * down 2 s, up 2 s, centred on the start.
 */
using UnityEngine;

public class CrossMissile : MonoBehaviour {


	public float CrossPower = 30.0f;
	public float CrossTime = 1.0f;

	private float CrossTimeCheck = 0.0f;
	private bool CrossTimeActive = false;
	private bool StartCross = false;

	// Use this for initialization
	void Start () {
		CrossTimeCheck = 0.0f;
		StartCross = false;

	}
	
	// Update is called once per frame
	void Update () {

			if(!CrossTimeActive)
			{
			CrossTimeCheck += Time.deltaTime;
			}

		if(CrossTimeCheck > CrossTime)
		{
			if(StartCross == false)
			{
				CrossTime *= 2;
				StartCross = true;
			}

			CrossPower *= -1;
			CrossTimeCheck = 0.0f;
		}

		this.transform.Translate(Vector3.up * CrossPower * Time.deltaTime);
		}
}
