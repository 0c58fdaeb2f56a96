using UnityEngine;

/// <summary>
/// Links each network-spawned player object to its PhotonPlayer and marks it as local or remote.
/// </summary>
public class JSetPhotonView : Photon.MonoBehaviour
{
    private UserInfo UInfo;

    /// <summary>
    /// Done in Awake so UInfo is set before other scripts' Start or Update reads it.
    /// </summary>
    void Awake()                                                                    //Awake함수에서 위를 처리하는 이유는 먼저 생성되기 때문에
    {
        UInfo = GetComponent<UserInfo>();                                           //유저 정견에 대한 스크립트를 가져오고

        if (photonView.isMine)                                                      //poton컴포넌트가 나라면
        {
            // Photon view IDs are owner ID times 1000 plus a counter, so dividing by 1000 gives
            // the owner's player ID, e.g. 2001 gives 2.
            PhotonPlayer p = PhotonPlayer.Find(photonView.viewID / 1000);           //그 포톤 플레이어를 p에 넣어 주고

            gameObject.name = "[Me]" + p.ID.ToString();                             //나에 대한 정보를 설정
            UInfo.PlayerPhoton = p;  
            UInfo.SetWho(E_WHO.E_ME);
            UInfo.UpdateUserInfo();                                                 //감지해서 Update문을 돌릴 수 있도록 한다
        }
        else
        {
            PhotonPlayer p = PhotonPlayer.Find(photonView.viewID / 1000);           //나일 아니라면 같은 방의 유우저

            gameObject.name = "[Other]" + p.ID.ToString();                          //나가 아닌 정보를 설정
            UInfo.PlayerPhoton = p;
            UInfo.SetWho(E_WHO.E_OTHER);
            UInfo.UpdateUserInfo();
            
            gameObject.transform.parent = GameObject.Find("3_JPhotonViewMng").transform;
        }
    }

    void Update () 
    {
        UInfo.UpdateUserInfo();
    }
}
