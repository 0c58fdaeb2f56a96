using UnityEngine;

public class J_OptionInfoFBIdLabel : MonoBehaviour {
    public UILabel FBIdLabel;

	// Use this for initialization
	void Start () 
    {
        // Shows the Facebook ID as held when this label starts; it does not refresh later.
        FBIdLabel.text = HFBookMng.I.sFacebookID.ToString();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
