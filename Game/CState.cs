/*
 * Declares a state contract: Enter, Execute with a time step, Exit, and a class name.
 */
using UnityEngine;

public abstract class CState:MonoBehaviour  {
	
    public float fMoveSpeed = 5f;
	public Vector3 BackupPosVec3;

    public abstract void Enter();
    public abstract void Execute(float fDt);
    public abstract void Exit();
    public abstract string GetClassName();
}
