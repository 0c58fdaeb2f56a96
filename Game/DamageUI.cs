/*
 * Animates one damage label: a ShowDamage call sets the text and colour and starts it, then each
 * frame the object rises and fades until it destroys itself.
 */
using UnityEngine;

public class DamageUI : MonoBehaviour {
	bool show = false;
	int damge;    
	UILabel DamageLabel;    
	float Fade = 1f;
		
	void Start () {
	   
	}
		
	void Update () {
		if(show)
		{			
			transform.Translate(Vector3.up * 25 * Time.deltaTime);			
			Fade -= 0.6f * Time.deltaTime;	
			DamageLabel.alpha = Fade;
			// Fade drops by 0.6 per second from 1, so it reaches 0.55 after about 0.75 s, by which
			// time the label has risen about 19 units at 25 per second; it is removed at roughly
			// half alpha, not fully faded.
			if(Fade <= 0.55f)
			{
				show = false;
				DamageLabel.text = string.Empty;
                Fade = 1f;
                DestroyObject(this.gameObject);
			}			
		}
	}
		
	public void ShowDamage(int dmg)
	{	
	    DamageLabel = gameObject.GetComponent<UILabel>();
        DamageLabel.text = string.Empty;
        show = true;
        damge = dmg;
        
        // Negative values show red; zero and positive values show green.
        if(dmg < 0)
        {
            DamageLabel.color = Color.red;
            DamageLabel.text = dmg.ToString();
        }        
        if(dmg >= 0)
        {
            DamageLabel.color = Color.green;
            DamageLabel.text = dmg.ToString();
        }        
	}

    public void ShowDamage(int dmg, Color color)
    {
        DamageLabel = gameObject.GetComponent<UILabel>();
        DamageLabel.text = string.Empty;
        show = true;
        damge = dmg;

        DamageLabel.color = color;
        DamageLabel.text = dmg.ToString();
    }
}
