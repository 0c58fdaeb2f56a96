using UnityEngine;

public class CMapCollisionData : MonoBehaviour {
	public Texture2D[]	CollisionImg;
	public int[,]		m_nHole32;
	public int[,]		m_nHole58;
	public int[,]		m_nHole70;
	public int[,]		m_nHole82;
	public int[,]		m_nHole105;
	
	private static CMapCollisionData m_Instance = null;
	public static CMapCollisionData I
	{
		get
		{
			if( null == m_Instance )
			{
				// FindObjectOfType scans the whole scene, so the result is kept in m_Instance and
				// later calls skip the search while it is set.
				m_Instance = FindObjectOfType( typeof( CMapCollisionData ) ) as CMapCollisionData;
				if( null == m_Instance )
				{
					return null;
				}
			}
			return m_Instance;
		}
	}

	// Use this for initialization
	public void Start () {
		CollisionImg = new Texture2D[5];
				
		// If any named object is missing, the renderer access throws and the grids after it are
		// not built; a main texture that is not a Texture2D gives null for that slot.
		CollisionImg[0] 
						= GameObject.Find("CollisionImage32").renderer.material.mainTexture as Texture2D;
		CollisionImg[1] 
						= GameObject.Find("CollisionImage58").renderer.material.mainTexture as Texture2D;
		CollisionImg[2] 
						= GameObject.Find("CollisionImage70").renderer.material.mainTexture as Texture2D;
		CollisionImg[3] 
						= GameObject.Find("CollisionImage82").renderer.material.mainTexture as Texture2D;
		CollisionImg[4] 
						= GameObject.Find("CollisionImage105").renderer.material.mainTexture as Texture2D;
		
		SetData(CollisionImg[0], E_HOLE.E_HOLE_32);
		SetData(CollisionImg[1], E_HOLE.E_HOLE_58);
		SetData(CollisionImg[2], E_HOLE.E_HOLE_70);
		SetData(CollisionImg[3], E_HOLE.E_HOLE_82);
		SetData(CollisionImg[4], E_HOLE.E_HOLE_105);
	}
	
	/// <summary>
	/// Rebuilds the single grid that matches hole from temp, replacing any earlier one; the five
	/// cases differ only in their target field.
	/// </summary>
	public void SetData(Texture2D temp, E_HOLE hole)
	{
		switch (hole)
		{
		case E_HOLE.E_HOLE_32:
			m_nHole32 = new int[temp.height, temp.width];
			Color Hole32;
			for( int j = 0; j < temp.height; j++ )
			{
				for( int k = 0; k < temp.width; k++ )
				{
					// GetPixel takes (x, y) with y counted from the texture's bottom row, so grid
					// row j is the j-th row from the bottom. All four channels take part in the
					// match, so grey or semi-transparent pixels fall into 0.
					Hole32 = temp.GetPixel(k, j);
				
					if( Hole32 == Color.white )
					{
						m_nHole32[j, k] = 2;
					}
					else if( Hole32 == Color.black )
					{
						m_nHole32[j, k] = 1;
					}
					else
					{
						m_nHole32[j, k] = 0;
					}
				}
			}
			break;
		case E_HOLE.E_HOLE_58:
			m_nHole58 = new int[temp.height, temp.width];
			Color Hole58;
			for( int j = 0; j < temp.height; j++ )
			{
				for( int k = 0; k < temp.width; k++ )
				{
					Hole58 = temp.GetPixel(k, j);
					
					if( Hole58 == Color.white )
					{
						m_nHole58[j, k] = 2;
					}
					else if( Hole58 == Color.black )
					{
						m_nHole58[j, k] = 1;
					}
					else
					{
						m_nHole58[j, k] = 0;
					}
				}
			}
			break;
		case E_HOLE.E_HOLE_70:
			m_nHole70 = new int[temp.height, temp.width];
			Color Hole70;
			for( int j = 0; j < temp.height; j++ )
			{
				for( int k = 0; k < temp.width; k++ )
				{
					Hole70 = temp.GetPixel(k, j);
					
					if( Hole70 == Color.white )
					{
						m_nHole70[j, k] = 2;
					}
					else if( Hole70 == Color.black )
					{
						m_nHole70[j, k] = 1;
					}
					else
					{
						m_nHole70[j, k] = 0;
					}
				}
			}
			break;
		case E_HOLE.E_HOLE_82:
			m_nHole82 = new int[temp.height, temp.width];
			Color Hole82;
			for( int j = 0; j < temp.height; j++ )
			{
				for( int k = 0; k < temp.width; k++ )
				{
					Hole82 = temp.GetPixel(k, j);
					
					if( Hole82 == Color.white )
					{
						m_nHole82[j, k] = 2;
					}
					else if( Hole82 == Color.black )
					{
						m_nHole82[j, k] = 1;
					}
					else
					{
						m_nHole82[j, k] = 0;
					}
				}
			}
			break;
		case E_HOLE.E_HOLE_105:
			m_nHole105 = new int[temp.height, temp.width];
			Color Hole105;
			for( int j = 0; j < temp.height; j++ )
			{
				for( int k = 0; k < temp.width; k++ )
				{
					Hole105 = temp.GetPixel(k, j);
					
					if( Hole105 == Color.white )
					{
						m_nHole105[j, k] = 2;
					}
					else if( Hole105 == Color.black )
					{
						m_nHole105[j, k] = 1;
					}
					else
					{
						m_nHole105[j, k] = 0;
					}
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// Each listed size has a fixed radius; an E_HOLE value not listed here gives 0.
	/// </summary>
	public int GetRadius(E_HOLE hole)
	{
		int Radius = 0;
		switch (hole)
		{
		case E_HOLE.E_HOLE_32:
			Radius = 20;
			break;
		case E_HOLE.E_HOLE_58:
			Radius = 29;
			break;
		case E_HOLE.E_HOLE_70:
			Radius = 35;
			break;
		case E_HOLE.E_HOLE_82:
			Radius = 41;
			break;
		case E_HOLE.E_HOLE_105:
			Radius = 52;
			break;
		}
		
		return Radius;
	}
	
	/// <summary>
	/// The grid itself is returned, not a copy, so a caller writing into it changes the shared
	/// data; unlisted values, or any call before Start, give null.
	/// </summary>
	public int[,] GetHoleData(E_HOLE hole)
	{
		switch (hole)
		{
		case E_HOLE.E_HOLE_32:
			return m_nHole32;
		case E_HOLE.E_HOLE_58:
			return m_nHole58;
		case E_HOLE.E_HOLE_70:
			return m_nHole70;
		case E_HOLE.E_HOLE_82:
			return m_nHole82;
		case E_HOLE.E_HOLE_105:
			return m_nHole105;
		}
		
		return null;
	}
}
