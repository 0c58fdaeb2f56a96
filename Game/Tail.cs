using UnityEngine;

/// <summary>
/// An effect trailing a missile: it keeps to its target and goes when the target is gone.
/// </summary>
public class Tail : MonoBehaviour {

	public Transform target;

	void Update () {
		if (target == null)
		{
			Destroy(gameObject);
			return;
		}
		transform.position = target.position;
	}
}
