using UnityEngine;

public class HMM_TopNameLabel : MonoBehaviour {
	public UILabel NameLabel;

	// Use this for initialization
	void Start () {
		// The name is read once at start; it does not change while this object exists.
		NameLabel.text = Mng.I.MeUserInfo.UserTable.nick;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
