using UnityEngine;

/// <summary>
/// Shows the character prefab for charNum under this object; 0 means no character.
/// </summary>
public class JSetRoomCharImg : MonoBehaviour {

    GameObject charObj;                                                                 //캐릭터 오브젝트를 담을 변수
    UISprite charSprite;                                                                //캐릭터 스프라이트
    public int charNum;                                                                 //charNum
    int TempcharNum;                                                                    //tempNum

	void Start () 
    {
        // Records the starting charNum so Update redraws only on later changes; 0 hits the early
        // return below and skips drawing.
        TempcharNum = charNum;

        string filePath = "0_Common/1_Prefabs/168SizeCharPrefab/JChar" + charNum.ToString() + "Prefab";                 //이건 HUWPS_UserBattleRoomSettingInMapListScrollView에서 Character 설정을 한 리스트 클릭했을 때 넘어오는 Prefab들을 가져오는 코드
        GameObject ResorcePrefab = (GameObject)Resources.Load(filePath, typeof(GameObject));                            //경로에 있는 프리팹 가져오기

        // Load runs before this check, so a missing prefab only matters for nonzero numbers, where
        // Instantiate then fails.
        if (charNum == 0)                                                                                               //캐릭터가 0번이 오면 charObj를 만들지 않는다.
        {                                                                                                               
            return;
        }
                                                                                          
        charObj = Instantiate(ResorcePrefab, gameObject.transform.position, Quaternion.identity) as GameObject;         //몇 번째 캐릭터를 나타낼 건지에 대한 정보는 charNum으로 넘겨준다.   

        // Scale and rotation come from the prefab because reparenting would otherwise distort
        // them.
        Vector3 tempScale = ResorcePrefab.transform.localScale;                                                         //로컬 scale, 로컬 rotation을 IPrefab상에 설정한 것에 맞춰 설정을 해줘야 깨지지 않는다.
        Vector3 tempEulerAngles = ResorcePrefab.transform.localEulerAngles;
        charObj.transform.parent = this.transform;                                                                      //캐릭터 오브젝트의 부모를 GameBgObj의 자식으로 설정   
        charObj.transform.localScale = tempScale;                                                                       //scale 값 그대로 가져오기
        charObj.transform.localEulerAngles = tempEulerAngles;                                                           //각도에 대한 값 가져오기
        charObj.transform.localPosition = Vector3.zero;

        charSprite = charObj.GetComponent<UISprite>();                                                                  //캐릭터 스프라이트를 가져오고
        charSprite.enabled = true;                                                                                      //활성화
	}
	
	void Update () 
    {
        // Rebuilds only when charNum changes, so the prefab is not recreated every frame.
        if (charNum != TempcharNum)                                                                                     //다를 때만 변경이 일어나도록(눈에 띄게)
        {
            TempcharNum = charNum;
            ReDraw();
        }
	}

    public void Reset()
    {
        DestroyObject(charObj);
        charObj = null;
    }

    public void ReDraw()                                                                                                //캐릭터 변경시
    {
        // 오브젝트 지우고
        DestroyObject(charObj);                                                                                         //다른 캐릭터 변경시 오브젝트를 계속 만들면 메모리 초과로 인하여 강제종료되면서 팅긴다.

        // 다시 만들기
        string filePath = "0_Common/1_Prefabs/168SizeCharPrefab/JChar" + charNum.ToString() + "Prefab";                 //이건 HUWPS_UserBattleRoomSettingInMapListScrollView에서 Character 설정을 한 리스트 클릭했을 때 넘어오는 Prefab들을 가져오는 코드
        GameObject ResorcePrefab = (GameObject)Resources.Load(filePath, typeof(GameObject));                            //경로에 있는 프리팹 가져오기

        if (charNum == 0)                                                                                               //캐릭터가 0번이 오면 charObj를 만들지 않는다.
        {                                                                                                               
            return;
        }
                                                                                          
        charObj = Instantiate(ResorcePrefab, gameObject.transform.position, Quaternion.identity) as GameObject;         //몇 번째 캐릭터를 나타낼 건지에 대한 정보는 charNum으로 넘겨준다.   

        Vector3 tempScale = ResorcePrefab.transform.localScale;                                                         //로컬 scale, 로컬 rotation을 IPrefab상에 설정한 것에 맞춰 설정을 해줘야 깨지지 않는다.
        Vector3 tempEulerAngles = ResorcePrefab.transform.localEulerAngles;
        charObj.transform.parent = this.transform;                                                                      //캐릭터 오브젝트의 부모를 GameBgObj의 자식으로 설정   
        charObj.transform.localScale = tempScale;                                                                       //scale 값 그대로 가져오기
        charObj.transform.localEulerAngles = tempEulerAngles;                                                           //각도에 대한 값 가져오기
        charObj.transform.localPosition = Vector3.zero;

        charSprite = charObj.GetComponent<UISprite>();                                                                  //캐릭터 스프라이트를 가져오고
        charSprite.enabled = true;                                                                                      //활성화
    }

    public void Hide()                                                                                                  //숨기기
    {
        DestroyObject(charObj);                                                                                         //오브젝트 삭제
        charObj = null;
    }
}
