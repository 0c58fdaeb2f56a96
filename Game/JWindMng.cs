using UnityEngine;

/// <summary>
/// The wind. Each turn step the master picks a step from -MaxStep to MaxStep and sends it to every
/// player; the step sets the force that pushes each missile fired from then on (minus = to the left)
/// and is shown on the wind gauge.
/// </summary>
public class JWindMng : MonoBehaviour {

	static JWindMng m_Instance;
	public static JWindMng I
	{
		get
		{
			if (null == m_Instance)
				m_Instance = FindObjectOfType(typeof(JWindMng)) as JWindMng;
			return m_Instance;
		}
	}

	public int MaxStep = 5;
	public float StepWind = 10.0f;		// force of one step
	public UISprite WindImg;			// wind gauge: filled by strength, flipped to the wind's side

	public int nStep = 0;
	public float Wind = 0.0f;

	public void SetStepWind()
	{
		ServerFunction.I.Wind(Random.Range(-MaxStep, MaxStep + 1));
	}

	public void SetWindImg(int step)
	{
		nStep = step;
		Wind = step * StepWind;

		// The gauge belongs to the game screen's UI; without it only the force changes.
		if (WindImg == null)
			return;
		WindImg.fillAmount = Mathf.Abs(step) / (float)MaxStep;
		Vector3 vScale = WindImg.transform.localScale;
		vScale.x = (step < 0) ? -Mathf.Abs(vScale.x) : Mathf.Abs(vScale.x);
		WindImg.transform.localScale = vScale;
	}
}
