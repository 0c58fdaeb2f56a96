/*******************************************************
 * Desc    : 미사일의 데이터, 폭탄 좌표의 데이터를 관리하는 곳.
 * Date    : 2013-07-29
*******************************************************/
using UnityEngine;

[System.Serializable]
public class BoomData
{
	public string        MissileName       = string.Empty;
	public int           BoomPosX          = 0;
	public int           BoomPosY          = 0;
	public Vector3       BoomPos           = Vector3.zero;
	public bool          BoomCheck         = false;
}
