/*
 * Shows a combo count: SetCombo reveals the cached label and sprite and plays a clip, and Disable
 * hides them and stops all animation.
 */
using UnityEngine;

public class DComboScript : MonoBehaviour 
{
	private UILabel pLabel;
	private Animation pAni;
	private UISprite pSprite;

	// Use this for initialization
	void Awake()
	{
		pAni = GetComponent<Animation>();
		pSprite = transform.GetChild(1).GetComponent<UISprite>();
		pLabel = transform.GetChild(0).GetComponent<UILabel>();
	}

	void Start () 
	{	
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// 콤보를 설정
	/// </summary>
	public void SetCombo(int nCombo)
	{
		// A count of zero leaves the display unchanged; only Disable hides it.
		if( nCombo != 0)
		{
			pSprite.enabled = true;
			pLabel.enabled = true;
			pLabel.text = nCombo.ToString();
			if (nCombo == 1)
			{
				// Stopping first makes the clip restart from its beginning.
				pAni.Stop("DComboMove");
				pAni.Play("DComboMove");
			}
			else
			{
				pAni.Stop("DComboScaleAnim");
				pAni.Play("DComboScaleAnim");
			}
		}
	}
    public void Disable()
    {
		pSprite.enabled = false;
		pLabel.enabled = false;
		pAni.Stop();
    }
}
