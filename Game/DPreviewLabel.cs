/*
 * Shows a floating score label: SetPreviewScore places a faint preview and SetScore a fully opaque
 * final score, both drifting 33.25 units upward from the given point, and a final score hides
 * itself one second later by disabling this component.
 */
using UnityEngine;

public class DPreviewLabel : MonoBehaviour 
{
    UILabel Label;
    Vector3 TargetPos;

    float fDisableTime = 1;
    bool IsDisbale;

    float fDisableTimeCheck;

    Color fAlpha = Color.white;
	
	// Use this for initialization
	void Start () 
    {
        Label = GetComponent<UILabel>();
        Label.enabled = false;

        IsDisbale = false;
        
        transform.localScale = new Vector3(10, 10, 1);

        // Starts disabled, so Update and its movement run only after another script enables it.
        enabled = false;
    }

    void OnEnable()
    {
        // On the first enable this runs before Start, when Label is still unset.
        if (Label != null)
        {
            Label.enabled = true;
        }

        fAlpha.a = 0.8f;
    }

    void OnDisable()
    {
        Label.enabled = false;
        fAlpha.a = 0;
    }

	// Update is called once per frame
	void Update () 
    {
        // Moves about a third of the remaining distance per frame at 60 frames per second.
        transform.localPosition = Vector3.Lerp(transform.localPosition, TargetPos, (20 * Time.smoothDeltaTime));
        
        //Disable 체크
        if (Time.time - fDisableTimeCheck >= fDisableTime && IsDisbale)
        {
            // Only SetScore arms this timer; after a preview alone the label stays until the
            // component is disabled elsewhere.
            enabled = false;
            IsDisbale = false;
        }
	}

    public void SetPreviewScore(Vector3 vPos, int nScore)
    {
        Label.transform.localPosition = vPos;

        fAlpha.a = 0.7f;
        Label.color = fAlpha;

        Label.text = nScore.ToString();

        TargetPos = vPos;
        TargetPos.y += 33.25f;
    }

    public void SetScore(Vector3 vPos, int nScore)
    {
        Label.transform.localPosition = vPos;

        fAlpha.a = 1f;
        Label.color = fAlpha;
        
        Label.text = nScore.ToString();
        
        TargetPos = vPos;
        TargetPos.y += 33.25f;

        fDisableTimeCheck = Time.time;
        IsDisbale = true;
    }
}
