// Stand-in for NGUI 2's UITweener: the base of the tweens, which here reach their end value at once.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
}
