/*
 * Counts a round down from DefaultGameTime seconds using Time.time. GameTimerOn records the start
 * time, and Update keeps the remaining time in fTimeValue and clears m_bIsTimerOn once it runs
 * out. Pause freezes Update, and Resume moves the start time so the paused span is not counted.
 */
using UnityEngine;

public class DGameTimer : MonoBehaviour
{
    static DGameTimer m_Instance = null;
    public static DGameTimer I
    {
        get
        {
            // The timer is found on first access and cached; it stays null when the scene has no
            // DGameTimer.
            if( null == m_Instance )
            {
                m_Instance = FindObjectOfType( typeof( DGameTimer ) ) as DGameTimer;

                if ( null == m_Instance )
                {
                }
            }
            return m_Instance;
        }
    }
    public float fCurGameTimer = 0.0f;
    public bool m_bIsTimerOn;
    public bool m_bIsTimerPause;
    public float DefaultGameTime = 60;
    public float fTimeValue;
    float fCurDefaultGameTime = 0.0f;
    void Start()
    {
        m_bIsTimerOn = false;
        fCurDefaultGameTime = DefaultGameTime;
    }
   void Update()
   {
       if ( m_bIsTimerPause ) return;
       if ( m_bIsTimerOn )
       {
           fTimeValue = DefaultGameTime - ( Time.time - fCurGameTimer );
           if( fTimeValue >= 100 )
           {
               fTimeValue = 0;
               DefaultGameTime = 0;
           }
           // DefaultGameTime is reset to the value last stored in fCurDefaultGameTime. Only
           // changes made through SetGlassTime or SetMonsterKillTime, which update both fields,
           // carry over between frames.
           if ( DefaultGameTime != fCurDefaultGameTime )
           {
               DefaultGameTime = fCurDefaultGameTime;
           }
           fCurDefaultGameTime = DefaultGameTime;
       }
       // Example: a 60 second round started at Time.time 10 switches off at 70.
       if( Time.time - fCurGameTimer >= DefaultGameTime)  m_bIsTimerOn = false;
   }

   public void GameTimerOn()
   {
       fCurGameTimer = Time.time;
       fTimeValue = DefaultGameTime - ( Time.time - fCurGameTimer );
       m_bIsTimerOn = true;
   }
   public void Pause()
   {
       m_bIsTimerPause = true;
   }
   public void Resume()
   {
       m_bIsTimerPause = false;
       // Example: a 60 second round with 25 seconds left at pause gets a start time 35 seconds
       // before now, so counting continues from 25.
       fCurGameTimer = Time.time;
       fCurGameTimer -= ( DefaultGameTime - fTimeValue );
   }

   public void SetGlassTime()
   {
       DefaultGameTime += 10;
       fCurDefaultGameTime = DefaultGameTime;
   }
   public void SetMonsterKillTime()
   {
       DefaultGameTime += 5;
       fCurDefaultGameTime = DefaultGameTime;
   }
}
