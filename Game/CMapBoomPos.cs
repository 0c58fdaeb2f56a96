/*
 * Keeps a list of missile names with explosion positions and, every frame, pushes each unconfirmed
 * entry's position onto the named object and switches its manager into a fixed state.
 * SetMapBoomPos appends an entry, Update reapplies it frame after frame, and BoomCheck ends that
 * by marking every entry with the given name.
 */
using UnityEngine;

public class CMapBoomPos : MonoBehaviour {
	public BoomData[] CBoomData;
	public int	BoomDatCnt;
	// Use this for initialization
	void Start () {
		// Room for 500 entries; nothing in this class lowers BoomDatCnt, so each SetMapBoomPos
		// call takes a fresh slot.
		CBoomData = new BoomData[500];
		BoomDatCnt = 0;
	}
	
	// Update is called once per frame
	void Update () {
		for( int i = 0; i < BoomDatCnt; i++ )
		{
			if( !CBoomData[i].BoomCheck )
			{
				GameObject obj = GameObject.Find(CBoomData[i].MissileName);
				if( obj != null )
				{
					CMissileMng MissileMng = obj.GetComponent<CMissileMng>();
					
					if( MissileMng != null )
					{
						obj.transform.position = CBoomData[i].BoomPos;
						MissileMng.nBoomPosX = CBoomData[i].BoomPosX;
						MissileMng.nBoomPosY = CBoomData[i].BoomPosY;

						MissileMng.ChangeState(ref MissileMng.pcStates[2]
												, 2);
					}

					// An object without CMissileMng is handled through CMeteorMissileMng instead,
					// whose target state index is 1 rather than 2.
					if( MissileMng == null )
					{
						CMeteorMissileMng meteorMissileMng = obj.GetComponent<CMeteorMissileMng>();
						obj.transform.position = CBoomData[i].BoomPos;
						meteorMissileMng.nBoomPosX = CBoomData[i].BoomPosX;
						meteorMissileMng.nBoomPosY = CBoomData[i].BoomPosY;

						meteorMissileMng.ChangeState(ref meteorMissileMng.pcStates[1]
						                        , 1);
					}
				}
			}
		}
	}
	
	public void	SetMapBoomPos(string MissileName, Vector3 BoomPos,
						int BoomPosX, int BoomPosY)
	{
		// The array starts with no entries, so the slot gets one; it is cleared before filling it,
		// and BoomPosX and BoomPosY are simply overwritten below.
		CBoomData[BoomDatCnt] = new BoomData();
		CBoomData[BoomDatCnt].MissileName = string.Empty;
		CBoomData[BoomDatCnt].BoomPos = Vector3.zero;
		CBoomData[BoomDatCnt].BoomCheck = false;
		
		CBoomData[BoomDatCnt].MissileName = MissileName;
		CBoomData[BoomDatCnt].BoomPos = BoomPos;
		CBoomData[BoomDatCnt].BoomPosX = BoomPosX;
		CBoomData[BoomDatCnt].BoomPosY = BoomPosY;
		BoomDatCnt++;
	}
	
	public void BoomCheck(string MissileName)
	{
		for( int i = 0; i < BoomDatCnt; i++ )
		{
			// Every entry with this name is marked, so duplicates all stop together; an unknown
			// name changes nothing.
			if( CBoomData[i].MissileName == MissileName )
			{
				CBoomData[i].BoomCheck = true;
			}
		}
	}
}
