/*
 * Shakes the main camera each frame by placing it at a stored origin plus a random point in a unit
 * sphere times shake_intensity, then lowers the intensity by shake_decay. Once intensity is no
 * longer positive it restores the origin, disables itself, and in time mode puts the camera back
 * on the local player through CCameraTarget and CCameraManager.SetFree(false). Start also plays
 * vibration on each named UI object that exists.
 */
using UnityEngine;

public class CShakeCamera : MonoBehaviour {
	private		Transform   ShakeTrans;
	private		Transform   ShakeTrans1;
	private		Vector3     originPosition;
	private		Quaternion  originRotation;
	private		Vector3     originPosition1;
	private		Quaternion  originRotation1;
	public		float		shake_decay;
	public		float		shake_intensity;
	private		GameObject	ShotGame;
	private		CMotionMng  ShotGameMng;
	void Start () {
		// ShotGameMng stays null without a NextTurn on this object, and then the origin is never
		// re-read during the shake.
		if (GetComponent<NextTurn>() != null)
		{
			ShotGame			= GetComponent<NextTurn>().ShotGame;
			ShotGameMng			= ShotGame.GetComponentInChildren<CMotionMng>();
		}
		ShakeTrans1				= null;
		ShakeTrans				= Camera.mainCamera.transform;
		originPosition			= ShakeTrans.position;
		originRotation			= ShakeTrans.rotation;
		
		Vibration(GameObject.Find("UI/LeftTop_Offset_GameScene(Info)(Clone)"));
		Vibration(GameObject.Find("UI/LeftTop_Offset_GameScene(Info)(UB)(Clone)"));
		Vibration(GameObject.Find("UI/TopCenterIn_Offset_GameScene(Time_Turn_Zoom)(Clone)"));
		Vibration(GameObject.Find("UI/RightTop_Offset_GameScene(Info)(Clone)"));
		Vibration(GameObject.Find("UI/RightTop_Offset_GameScene(Info)(UB)(Clone)"));
		Vibration(GameObject.Find("UI/LeftBottom_Offset_GameScene(MoveLR)(Clone)"));
		Vibration(GameObject.Find("UI/LeftBottom_Offset_GameScene(MoveLR)(UB)(Clone)"));
		Vibration(GameObject.Find("UI/CenterBottom_Offset_GameScene(Item)(Clone)"));
		Vibration(GameObject.Find("UI/RightBottom_Offset_GameScene(Jump)(Clone)"));
		Vibration(GameObject.Find("UI/RightBottom_Offset_GameScene(Jump)(UB)(Clone)"));
	}
	
	// Update is called once per frame
	void Update ()
	{
		// With intensity 1 and decay 0.25 the camera shakes for four frames and is restored on the
		// fifth.
		if ((shake_intensity) > 0)
		{
			// With more than one missile alive the origin is re-read from the current position
			// each frame, so each offset starts from where the camera already is.
			if (ShotGameMng != null && ShotGameMng.MissileLiveCnt > 1){
				originPosition		= ShakeTrans.position;	
			}
			ShakeTrans.position		= originPosition + Random.insideUnitSphere * shake_intensity;
			shake_intensity			-= shake_decay;
		}
		else
		{
			ShakeTrans.position		= originPosition;
			ShakeTrans.rotation		= originRotation;
			gameObject.GetComponent<CShakeCamera>().enabled = false;
			if (FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().GameMode == E_TT.E_TIME){
				CCameraTarget.TargetGame	= FindMyObject.I.MeObject;
				CCameraManager.I.SetFree(false);
			}
		}
	}
	
	void Shake()
	{
		originPosition			= ShakeTrans.position;
		originRotation			= ShakeTrans.rotation;
	}
	
	/// <summary>
	/// GameObject.Find returns null for absent objects, and those are skipped; each object found
	/// needs a JUIVibration component.
	/// </summary>
	void Vibration(GameObject obj) {
		if (obj != null) {
			obj.GetComponent<JUIVibration>().PlayVibration();
		}
	}
}
