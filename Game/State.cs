using UnityEngine;
// state 기본 베이스 클래스를 구성한다.
public abstract class State : MonoBehaviour
{
    public State PreScene;
    /// <summary>
    /// Enter, Execute and Exit form each screen's lifecycle; Execute receives the frame's elapsed
    /// time.
    /// </summary>
    public abstract void Enter();
    public abstract void Execute(float fDt);
    public abstract void Exit();
    public abstract string GetClassName();
}
