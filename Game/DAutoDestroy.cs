using UnityEngine;

public class DAutoDestroy : MonoBehaviour 
{
	private Animation ani;
	// Use this for initialization
	void Start () 
	{
		ani = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Destroys the object on the first frame its animation is no longer playing, so an
		// Animation component must be present from Start.
		if( !ani.isPlaying )
		{
			HPrefabMng.I.DestroyPrefab(transform.gameObject);
		}
	}
}
