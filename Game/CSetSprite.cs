using UnityEngine;

/// <summary>
/// Settings for one sprite animation playback, serializable so it can be edited in the inspector.
/// </summary>
[System.Serializable]
public class CSetSprite {
	
	public UVAnimation Animation;   // 재생되는 에니메이션
	public string Motion;
	public int[] FrameIndex;        // 에니메이션 인덱스
	public float Time;              // 재생 시간
	/// <summary>
	/// Starts at -1 unless set.
	/// </summary>
	public int Loop = -1;
	public bool HiddenLastFrame;    // 마지막 프레임 숨김 여부
	public bool EndDestroy;         // 끝나고 파괴하지 여부
	public bool Repeat;
	public int Section;
}
