// Stand-in for NGUI 2's UIButtonSound: a click sound at a volume; holds the volume, plays nothing.
using UnityEngine;

public class UIButtonSound : MonoBehaviour
{
	public float volume = 1f;
}
