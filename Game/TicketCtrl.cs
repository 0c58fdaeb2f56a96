using UnityEngine;



/// <summary>
/// Holds the play-ticket recharge state; none of it is updated in this class.
/// </summary>
public class TicketCtrl
{
    public int nMaxTicketCnt = 5; //최대 티켓
    public short nTotalTickets;
    /// <summary>
    /// Recharge time for one ticket; nTotalTime holds the total countdown.
    /// </summary>
    public long nOneTime = 600; //하나의값
    public bool bStartTime;
    public long nTotalTime; //충전 시간 - 00시 00분 00초

    public long nCalcTime;
    public float fDeltaTime;
       
    public TicketCtrl()
    {
    }

}
