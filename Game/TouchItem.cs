using UnityEngine;

/// <summary>
/// One touch as CTouchManager keeps it: where it is, how far it moved since the last frame, and
/// its phase.
/// </summary>
public struct TouchItem
{
	public Vector2 position;
	public Vector2 deltaPosition;
	public TouchPhaseEnum phase;
}
