// Stand-in for NGUI 2's SpringPosition: springs its object towards a target position; holds the target, moves nothing.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
}
