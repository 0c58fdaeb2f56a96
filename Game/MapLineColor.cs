using UnityEngine;

public class MapLineColor : MonoBehaviour 
{
	public Color LineColor = Color.white;

	// Use this for initialization
	void Start () 
	{
	}
	// Update is called once per frame
	void Update () 
	{	
	}

	//Singleton
	private static MapLineColor m_Instance = null;
	/// <summary>
	/// Lazy singleton: the first access searches the scene, later accesses reuse the cached
	/// reference, and it stays null if no instance exists.
	/// </summary>
	public static MapLineColor I
	{
		get
		{
			if( null == m_Instance )
			{
				m_Instance = FindObjectOfType(typeof(MapLineColor)) as MapLineColor;
				if( null == m_Instance )
				{
				}
			}
			return m_Instance;
		}
	}
}
