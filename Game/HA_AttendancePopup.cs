using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// [HA_AttendancePopup]
/// 출석체크를 통해 플레이어가 출석했는지 확인할수있는 정보 
/// </summary>
[System.Serializable]
public class  ApInfo
{
	/// <summary>
	/// Serializable so each entry can be set up in the Inspector.
	/// </summary>
	public GameObject		Offset;

	public UILabel			CountLabel;
	public UILabel			DayLabel;

	public UISprite			StampSprite;
	public Transform		StampSpriteTm;
	public Animation		AniCtrl;
}

public class HA_AttendancePopup : MonoBehaviour 
{
	public List<ApInfo>		OffsetList;

	// Use this for initialization
	void Start() 
	{
		
	}

	void OnDestroy()
	{
		// Empties and drops the list. The GameObjects it refers to are not destroyed here.
		OffsetList.Clear();
		OffsetList = null;
	}
}
