/*
 * After a 0.2-second wait, sets the team and map change flags and starts the sprite's stand
 * animation; it also supplies a fixed mini-map position.
 */
using UnityEngine;
using System.Collections;

public class HeroMoving : MonoBehaviour {

    CSpriteControl SpCtrl;
    UserInfo UInfo;
    public Ray ray;
    public RaycastHit hit;
    private float fDelayTime = 0.2f;

    private Camera UI2DCam;

    private bool bTeamChangeFlag;
    private bool bMapChangeFlag;



    //미니 맵에서 캐릭터가 들어갈 임시 Room 좌표.
    GameObject[] RoomPosGame = new GameObject[6];


	void Start () {
        // CSpriteControl must be on this object, because HeroDelay calls it after the wait.
        SpCtrl = ((Transform)this.transform).GetComponent<CSpriteControl>();
        UInfo = ((Transform)this.transform).GetComponent<UserInfo>();
        // Needs a scene object named 2D Camera, otherwise Start throws here.
        UI2DCam = GameObject.Find("2D Camera").GetComponent<Camera>();

        bMapChangeFlag = false;

        StartCoroutine(HeroDelay(fDelayTime));
	}

    IEnumerator HeroDelay(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        bTeamChangeFlag = true;
        bMapChangeFlag = true;


        SpCtrl.PlayAnimation("stand");

        StopCoroutine("HeroDelay");
    }
	
	void Update () {

        
        
	}

    public Vector3 GetMiniRoomPos(int RoomPos)
    {
        Vector3 vtRoomPosOut = new Vector3();

        vtRoomPosOut = Vector3.zero;

        // The result is always (0, 0, -1).
        vtRoomPosOut.z -= 1;

        return vtRoomPosOut;
    }



}
