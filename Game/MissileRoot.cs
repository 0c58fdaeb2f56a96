/*
 * Serializable launch settings: two missile prefabs, an optional small-missile prefab with its
 * flag, plus power, angle and delay.
 */
using UnityEngine;

[System.Serializable] 
public class MissileRoot {
	public GameObject Missile1Game;
	public GameObject Missile2Game;
	public GameObject CreateSmallMissile;
	
	public bool bCreateSmallMissile;
	
	public float fMissilePower;
	public float fMissileAngle;
	public float fDealy;
}
