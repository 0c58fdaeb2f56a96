// Stand-in for FXMaker's NcBillboard: turns an effect towards the camera; holds its front axis, turns nothing.
using UnityEngine;

public class NcBillboard : MonoBehaviour
{
	public enum AXIS_TYPE
	{
		AXIS_BACK,
	}

	public AXIS_TYPE m_FrontAxis;
}
