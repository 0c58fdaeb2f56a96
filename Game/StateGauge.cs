/*
 * Tracks a state gauge for the local character and draws it as a filled sprite. In E_TIME mode
 * Update refills it every frame, more slowly and greyed while stunned. In E_COUNT mode Update only
 * greys it while it is not the local player's turn. Other code calls DecreaseGauge for a
 * continuous drain and JumpDecreaseGauge for a one-off cost. Either call sets bDecrease so the
 * next refill step is skipped, and a jump also pauses refills for JumpStopTime seconds. Emptying
 * the gauge sets Stun, which lasts until the slow refill passes MaxState.
 */
using UnityEngine;

/// <summary>
/// Amounts are in gauge units; Decrease, Icrease and StunIncrease are applied per second.
/// </summary>
[System.Serializable]
public class StateGaugeBar
{
	public float MaxState = 10;
	public float Decrease = 3;
	public float JumpDecrease = 2;
	public float Icrease = 3;
	public float StunIncrease = 1;
}

public class StateGauge : MonoBehaviour {

	public StateGaugeBar GaugeBar;
	private UIFilledSprite Fill;

	public float NowStateGuage;
	public E_GAUGE_DIR GaugeDir;
	
	private bool bDecrease;
	private float FillPercentage;
	
	public bool Stun;
	public bool JumpStop;
	public float JumpStopTime = .2f;
	private float JumpStopCheckTime;

	private E_TT Mode;

	// Use this for initialization
	void Start () {
		
		// The tuning comes from the local character. Online it is made after this panel, so until
		// it is there Update tries again.
		if (FindMyObject.I.MeObject == null)
			return;

		Fill = transform.GetComponent<UIFilledSprite>();

		StateGaugeBar bar = FindMyObject.I.MeObject.transform.FindChild("MotionState").GetComponent<CMotionMng>().cCharRoot.GaugeBar;

		GaugeBar = bar;

		NowStateGuage = GaugeBar.MaxState;
		
		GaugeDir = E_GAUGE_DIR.E_STOP;

		bDecrease = false;

		Stun = false;

		FillPercentage = 100f;

		JumpStopCheckTime = 0f;
		JumpStop = false;
		// Replaces the inspector value, so a jump pauses refilling for one second.
		JumpStopTime = 1f;

		Mode = FindMyObject.I.MeObject.GetComponent<UserInfo>().cRoomInfo.eTurnTime;

	}
		
	// Update is called once per frame
	void Update () {
		
		if (Fill == null)
		{
			// Retries setup each frame until the local character exists; Fill stays null until
			// then.
			Start();
			return;
		}

		// Example: 7.5 of MaxState 10 gives 75 percent and a fillAmount of 0.75.
		FillPercentage = NowStateGuage / GaugeBar.MaxState * 100f;
		
		Fill.fillAmount = FillPercentage * 0.01f;

		if(Mode == E_TT.E_TIME)
		{
			if(Stun == false)
			{
				Fill.color = new Color(1f, 1f, 1f);
				
				IcreaseGauge ();
			}

			else if (Stun == true)
			{
				Fill.color = new Color(0.5f, 0.5f, 0.5f);
				
				StunIcreaseGauge();
			}
		}

		else if(Mode == E_TT.E_COUNT)
		{
			if(FindMyObject.I.MeObject != TurnManager.I.GetNowTurn())
			{
				Fill.color = new Color(0.5f, 0.5f, 0.5f);
			}
			else if(FindMyObject.I.MeObject == TurnManager.I.GetNowTurn())
			{
				Fill.color = new Color(1f, 1f, 1f);
			}
		}

		if(JumpStop == true)
		{
			JumpStopCheckTime += Time.deltaTime;

			if(JumpStopCheckTime >= JumpStopTime)
			{
				JumpStopCheckTime = 0;

				JumpStop = false;
			}
		}

	}

	public void DecreaseGauge()
	{
		bDecrease = true;
		
		if(0f < NowStateGuage)
		{
			
			// Scaled by frame time, so it must be called on every frame of the drain: at Decrease
			// 3, a full gauge of 10 empties in about 3.3 seconds.
			NowStateGuage -= GaugeBar.Decrease * Time.deltaTime;
			
			GaugeDir = E_GAUGE_DIR.E_DECREASE;
		}
		
		if(0 >= NowStateGuage)
		{
			NowStateGuage = 0f;
			
			GaugeDir = E_GAUGE_DIR.E_STOP;

			Stun = true;
		}
	}

	public void JumpDecreaseGauge()
	{
		bDecrease = true;
		
		if(0f < NowStateGuage)
		{
			// A flat cost per call, not per second: at JumpDecrease 2 the gauge drops from 10 to
			// 8.
			NowStateGuage -= GaugeBar.JumpDecrease;
			
			GaugeDir = E_GAUGE_DIR.E_DECREASE;

			JumpStopCheckTime = 0;

			JumpStop = true;
		}
		
		if(0 >= NowStateGuage)
		{
			NowStateGuage = 0f;
			
			GaugeDir = E_GAUGE_DIR.E_STOP;

			Stun = true; 
		}
	}

	public void IcreaseGauge()
	{
		if(bDecrease == false && JumpStop == false)
		{
			if(GaugeBar.MaxState > NowStateGuage)
			{
			
				NowStateGuage += GaugeBar.Icrease * Time.deltaTime;
			
				GaugeDir = E_GAUGE_DIR.E_ICREASE;
			}
			
			if(GaugeBar.MaxState < NowStateGuage)
			{
				NowStateGuage = GaugeBar.MaxState;
			
				GaugeDir = E_GAUGE_DIR.E_STOP;
			}
		}

		// Cleared after the check, so one decrease call suppresses just one refill step.
		bDecrease = false;
	}

	public void StunIcreaseGauge()
	{
		if(Stun == true)
		{
			if(bDecrease == false && JumpStop == false)
			{
				if(GaugeBar.MaxState > NowStateGuage)
				{
			
					// At StunIncrease 1 and MaxState 10, recovery from empty takes about 10
					// seconds. Stun clears only once the value passes MaxState and is clamped.
					NowStateGuage += GaugeBar.StunIncrease * Time.deltaTime;
			
					GaugeDir = E_GAUGE_DIR.E_STUNICREASE;
				}
			
				if(GaugeBar.MaxState < NowStateGuage)
				{
					NowStateGuage = GaugeBar.MaxState;
			
					GaugeDir = E_GAUGE_DIR.E_STOP;

					Stun = false;
				}
			}

			bDecrease = false;
		}
	}	

	public void InitGauge()
	{
		NowStateGuage = GaugeBar.MaxState;

		Stun = false;
	}

	public void InitGauge(int guage)
	{
		// The value is taken as given, without clamping to MaxState.
		NowStateGuage = guage;

		Stun = false;
	}
	
}
