/*
 * Reads the alpha of the shared static map texture to test whether units or missiles touch terrain
 * and to snap units onto the ground below them. Start takes the map, its texture and its height
 * from the object named MapImg, and Update retries while the map or texture is null. Every test
 * turns world y into an image row through ConvertImageCoordinates; a pixel is solid when its alpha
 * is above 0, or exactly 1 in CollisionMissile.
 */
using UnityEngine;

public class CUnitMapCollision : MonoBehaviour {
	public static Texture2D Tex2D_Map = null; // Set in Start().
	private Vector2 MapSize;
	public static GameObject Map;
// Use this for initialization
	public void Start () {
		Map = GameObject.Find("MapImg");
		Tex2D_Map = Map.renderer.material.mainTexture as Texture2D;
		MapSize = Map.GetComponent<CPlaneModify>().ImageSize;
	}
	
	// Update is called once per frame
	void Update () {
	if( Map == null )
		{
			Map = GameObject.Find("MapImg");
			MapSize = Map.GetComponent<CPlaneModify>().ImageSize;
		}

		if( Tex2D_Map == null )
		{
			Tex2D_Map = Map.renderer.material.mainTexture as Texture2D;
		}
	}
	
	public bool CollisionUnitRight(Vector2 pos, float Col_Radius)
	{
		if( Tex2D_Map == null )
			return false;
		
		Vector2 Pos = ConvertImageCoordinates(pos); 
		// Probes one column a third of the radius to the right, over the rows from the position up
		// to half the radius above it; radius 30 gives x+10 and rows y through y+14.
		int _x = (int)Pos.x + ( (int)Col_Radius / 3 );
		int _y = (int)Pos.y;
		
		for( int i = _y; i < ( (int)Pos.y + ( (int)Col_Radius / 2 ) ); i++ )
		{
			Color c = Tex2D_Map.GetPixel(_x, i);
			
			if( c.a > 0.0f )
				return true;
		}
		
		return false;
	}
	
	public bool CollisionUnitLeft(Vector2 pos, float Col_Radius)
	{
		if( Tex2D_Map == null )
			return false;
		
		Vector2 Pos = ConvertImageCoordinates(pos);
		// Same probe as CollisionUnitRight, on the column a third of the radius to the left.
		int _x = (int)Pos.x - ( (int)Col_Radius / 3 );
		int _y = (int)Pos.y;
		
		for( int i = _y; i < ( (int)Pos.y + ( (int)Col_Radius / 2 ) ); i++ )
		{
			Color c = Tex2D_Map.GetPixel(_x, i);
			
			if( c.a > 0.0f )
				return true;
		}
		
		return false;
	}

	// 충돌 처리를 해준다.
	public bool CollisionUnit(Vector2 pos, float Col_Radius)
	{
		if( Tex2D_Map == null )
			return false;
		
		Vector2 Pos = ConvertImageCoordinates(pos);
		// Starts 5 rows below the position, then scans straight down for Col_Radius rows looking
		// for ground.
		Pos.y -= 5.0f;
		Color c = Tex2D_Map.GetPixel((int)Pos.x, (int)Pos.y - (int)Col_Radius);
		Color c_pos;
		bool Col = false;

		for( int i = 0; i < Col_Radius; i++ )
		{
			c = Tex2D_Map.GetPixel((int)Pos.x, (int)Pos.y - i);
			
			if( c.a > 0.0f )
			{
				Col = true; 
				break;
			}
		}
		
		if( Col )
		{
			// Walks down from half the radius below the start row until it finds solid; reaching
			// row 0 resets cnt to 0. With map height 512, world y -100 and radius 20, Pos.y is
			// 406, the walk starts at row 395, solid at row 390 gives cnt 6 and y becomes 416 - 6
			// - 511 = -101.
			int cnt = 0;
			bool flag = true;
			while( flag )
            {
				cnt++;

				c_pos = Tex2D_Map.GetPixel((int)Pos.x, (int)Pos.y - ( (int)Col_Radius / 2 ) - cnt);

				if(c_pos.a > 0.0f) flag = false;
				if( (int)Pos.y - ( (int)Col_Radius / 2 ) - cnt <= 0 )
				{
					flag = false;
					cnt = 0;
					break;
				}
			}

			pos.y = ( (int)Pos.y + ( (int)Col_Radius / 2 ) ) - cnt - ( MapSize.y - 1 );
			// The Vector2 becomes a Vector3 with z set to 0.
			gameObject.transform.position = pos;
			
			return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Same ground search as the overload above, but it reports the snapped position through ColPos
	/// instead of moving the object; ColPos keeps the input position when nothing is hit or the
	/// texture is missing.
	/// </summary>
	public bool CollisionUnit(Vector2 pos, float Col_Radius, out Vector3 ColPos)
	{
		Vector2 Pos = ConvertImageCoordinates(pos);
		
		ColPos = pos;

		if( Tex2D_Map == null )
			return false;

		Pos.y -= 5.0f;

		Color c = Tex2D_Map.GetPixel((int)Pos.x, (int)Pos.y - (int)Col_Radius);
		bool Col = false;
		
		for( int i = 0; i < Col_Radius; i++ )
		{
			c = Tex2D_Map.GetPixel((int)Pos.x, (int)Pos.y - i);
			
			if( c.a > 0.0f )
			{
				Col = true; 
				break;
			}
		}
		
		if( Col )
		{
			int cnt = 0;
			bool flag = true;
			while( flag )
            {
				cnt++;

				c = Tex2D_Map.GetPixel((int)Pos.x, (int)Pos.y - ( (int)Col_Radius / 2 ) - cnt);
				
				if(c.a > 0.0f) flag = false;
				if( (int)Pos.y - ( (int)Col_Radius / 2 ) - cnt <= 0 )
				{
					flag = false;
					cnt = 0;
					break;
				}
			}
			
			pos.y = ( (int)Pos.y + ( (int)Col_Radius / 2 ) ) - cnt - ( MapSize.y - 1 );
			ColPos = pos;
			
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public bool CollisionMissile(Vector2 pos, float Col_Radius)
	{
		Vector2 Pos = ConvertImageCoordinates(pos);
		// Samples the center and the four points one radius away along each axis.
		Color c_mid = Tex2D_Map.GetPixel((int)Pos.x, (int)Pos.y);
		Color c_top = Tex2D_Map.GetPixel((int)Pos.x, (int)Pos.y + (int)Col_Radius);
		Color c_bottom = Tex2D_Map.GetPixel((int)Pos.x, (int)Pos.y - (int)Col_Radius);
		Color c_left_mid = Tex2D_Map.GetPixel((int)Pos.x - (int)Col_Radius, (int)Pos.y);
		Color c_right_mid = Tex2D_Map.GetPixel((int)Pos.x + (int)Col_Radius, (int)Pos.y);

		if(c_mid.a == 1.0f || c_top.a == 1.0f || c_bottom.a == 1.0f || c_left_mid.a == 1.0f || c_right_mid.a == 1.0f) return true;
		else return false;
	}
	
	private Vector2 ConvertImageCoordinates(Vector2 pos) {
		Vector2 result = new Vector2();
		result.x = pos.x;
		result.y = pos.y + (MapSize.y - 1.0f);
		
		return result;
	}	

	public bool CollisionUnitBottomLeft(Vector2 pos, float Col_Radius)
	{
		if( Tex2D_Map == null )
			return false;

		Vector2 Pos = ConvertImageCoordinates(pos);
		// Checks the column one radius to the right, walking down rows y-1 through at most y-101;
		// a hit at or below row 0 is reported as false.
		int _x = (int)Pos.x + ( (int)Col_Radius );
		int _y = (int)Pos.y;
		int cnt = 0;
		bool flag = false;

		while( !flag )
		{
			cnt++;
			Color c = Tex2D_Map.GetPixel(_x, _y - cnt);
			
			if( c.a > 0.0f )
				flag = true;
			
			if( _y - cnt <= 0 )
			{
				flag = false;
				cnt = 0;
				break;
			}

			if (cnt > 100)
				break;
		}

		return flag;
	}

	public bool CollisionUnitBottomRight(Vector2 pos, float Col_Radius)
	{
		if( Tex2D_Map == null )
			return false;
		
		Vector2 Pos = ConvertImageCoordinates(pos);
		// Mirror of CollisionUnitBottomLeft, on the column one radius to the left.
		int _x = (int)Pos.x - ( (int)Col_Radius );
		int _y = (int)Pos.y;
		int cnt = 0;
		bool flag = false;
		
		while( !flag )
		{
			cnt++;
			Color c = Tex2D_Map.GetPixel(_x, _y - cnt);
			
			if( c.a > 0.0f )
				flag = true;
			
			if( _y - cnt <= 0 )
			{
				flag = false;
				cnt = 0;
				break;
			}
			
			if (cnt > 100)
				break;
		}

		return flag;
	}
}
