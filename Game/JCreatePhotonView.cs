using UnityEngine;

public class JCreatePhotonView : MonoBehaviour {
	
    public GameObject MyPhtonObj;
	// Use this for initialization
	void Start () 
    {
        string file = "9_Room/1_Prefabs/JPhotonObj";
        // Network instantiate, so the object is spawned on every client in the room.
        MyPhtonObj = PhotonNetwork.Instantiate(file, Vector3.zero, Quaternion.identity, 0);

        // Parented under "3_JPhotonViewMng", where remote copies also place themselves in
        // JSetPhotonView.
        MyPhtonObj.transform.parent = GameObject.Find("3_JPhotonViewMng").transform;
    }
	
	// Update is called once per frame
	void Update () 
    {

	}
}
