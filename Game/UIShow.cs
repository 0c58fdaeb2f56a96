/*
 * Hides or dims named UI objects according to the static HideShow flag. Start resolves HideName
 * and AlphaName to objects once. Each frame Update sets every hide object's active state to
 * HideShow. For alpha objects it either drops sprite alpha to 0.3 and disables the parent's
 * BoxCollider, or, when shown and ItemManager.I.ItemClick is false, restores alpha 1 and the
 * collider.
 */
using UnityEngine;

public class UIShow : MonoBehaviour {

	public string[] HideName;
	public string[] AlphaName;
	
	
	private int MaxHide;
	private int MaxAlpha;

	private GameObject[] HideGame;
	private GameObject[] AlphaGame;

	public static bool HideShow;


	// Use this for initialization
	void Start () 
	{
		
		// Start makes everything shown, so a HideShow value set before this runs is overwritten.
		HideShow = true;

		MaxHide = HideName.Length;
		MaxAlpha = AlphaName.Length;

		HideGame = new GameObject[MaxHide];
		AlphaGame = new GameObject[MaxAlpha];

		
		// GameObject.Find returns only active objects, so lookups happen once here while
		// everything is shown. The cached references still reach objects that Update later
		// deactivates.
		SetHideAlphaGameObject();

	}

	void OnEnable()
	{
		
	}

	public void SetHideAlphaGameObject()
	{
		for(int i = 0 ; i < MaxHide ; i++)
		{
			HideGame[i] = GameObject.Find(HideName[i]);
		}
		
		
		for(int i = 0 ; i < MaxAlpha ; i++)
		{
			AlphaGame[i] = GameObject.Find(AlphaName[i]);
		}
		

	}
	

	// Update is called once per frame
	void Update () 
	{
		
		if( HideGame != null )
		{
			for(int j = 0 ; j < MaxHide ; j++)
			{
				// Every name must have been found at start, because each entry is dereferenced
				// here.
				HideGame[j].active = HideShow;
				HideGame[j].SetActiveRecursively(HideShow);
				
				
			}
		}

		// With HideShow true and ItemClick true, the alpha objects keep their current alpha and
		// collider state.
		if( AlphaGame != null )
		{
			for(int j = 0 ; j < MaxAlpha ; j++)
			{
				
				if( HideShow == false)
				{
					if(AlphaGame[j].GetComponent<UISlicedSprite>() != null)
					{
						Color c = AlphaGame[j].GetComponent<UISlicedSprite>().color;
						c.a = 0.3f;
						AlphaGame[j].GetComponent<UISlicedSprite>().color = c;
					}
					else if(AlphaGame[j].GetComponent<UIFilledSprite>() != null)
					{
						Color c = AlphaGame[j].GetComponent<UIFilledSprite>().color;
						c.a = 0.3f;
						AlphaGame[j].GetComponent<UIFilledSprite>().color = c;
					}


					if( AlphaGame[j].transform.parent.GetComponent<BoxCollider>() != null )
					{
						AlphaGame[j].transform.parent.GetComponent<BoxCollider>().enabled = false;
					}
				
				}
				else if( (HideShow == true) && (ItemManager.I.ItemClick == false))
				{

					if(AlphaGame[j].GetComponent<UISlicedSprite>() != null)
					{
						Color c = AlphaGame[j].GetComponent<UISlicedSprite>().color;
						c.a = 1f;
						AlphaGame[j].GetComponent<UISlicedSprite>().color = c;
					}
					else if(AlphaGame[j].GetComponent<UIFilledSprite>() != null)
					{
						Color c = AlphaGame[j].GetComponent<UIFilledSprite>().color;
						c.a = 1f;
						AlphaGame[j].GetComponent<UIFilledSprite>().color = c;
					}

					
					if( AlphaGame[j].transform.parent.GetComponent<BoxCollider>() != null )
					{
						AlphaGame[j].transform.parent.GetComponent<BoxCollider>().enabled = true;
					}
				}
				
			}
		}
	}
}
