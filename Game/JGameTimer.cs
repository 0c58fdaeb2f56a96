/*
 * Times the current turn without the network. While TimerOn is set, Update takes the elapsed turn
 * time from Time.time and raises a time-over flag once it passes gameturnseconds. Other scripts
 * pause it through SetTurnTimeStop and restart the turn with InitTurn.
 */
using UnityEngine;

public class JGameTimer : MonoBehaviour
{
    private static JGameTimer m_Instance = null;
    public static JGameTimer I
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = FindObjectOfType(typeof(JGameTimer)) as JGameTimer;
            }

            return m_Instance;
        }
    }

    void Start()
    {
        InitTurn();
    }

    void Update()
    {
        if (TimerOn)
        {
            if (!GetTurnTimeStop())
            {
                // While stopped, turntime is frozen and timeCheck follows Time.time, so timing
                // continues from the frozen value on resume.
                turntime = Time.time - timeCheck;
            }
            else
            {
                timeCheck = Time.time - turntime;
            }
            
            // Example: timeCheck 10 and Time.time 25.5 give turntime 15.5, above the default 15,
            // so the flag is set, and it stays set until InitTurn clears it.
            if (!GetTurnTimeOver() && !GetTurnTimeStop() && turntime > gameturnseconds)
            {
                SetTurnTimeOver(true);
            }
        }
    }

    public void SetTurnTimeOver(bool over)
    { TurnTimeOver = over; }
    public bool GetTurnTimeOver()
    { return TurnTimeOver; }

    public void SetTurnTimeStop(bool stop)
    { TurnTimeStop = stop; }
    public bool GetTurnTimeStop()
    { return TurnTimeStop; }

    public void InitTurn()
    {
        SetTurnTimeOver(false);
        SetTurnTimeStop(false);
        PhotonTimer.turntime = 0;
        // Rebasing timeCheck to now makes the next Update count the turn from zero.
        timeCheck = Time.time;
    }

    [SerializeField]
    public bool TimerOn = false;

    public float turntime = 0.0f;
    public float gameturnseconds = 15.0f;
    public float timeCheck = 0.0f;
    bool TurnTimeOver = false;
    bool TurnTimeStop = false;
}
