/*
 * Starts sudden death: stops the turn timer, sets flags on SuddenDeathMng on "Director" and on the
 * map tint on "GameMapBg", and marks the local character sudden-death applied with aiming off.
 */
using UnityEngine;

public class SuddenDeathActive : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		ServerFunction.I.SetTurnTimeStop(true);
		GameObject.Find("Director").GetComponent<SuddenDeathMng>().SuddenDeath = true;
		GameObject.Find("GameMapBg").GetComponent<MapBgColorTint>().ChageColor = true;
        FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bSuddenApply = true;
        FindMyObject.I.MeObject.GetComponentInChildren<CMotionMng>().bAimAble = false;
	}
}
