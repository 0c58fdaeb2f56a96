using UnityEngine;

public class JSignOutBtn : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    private void OnClick()
    {
        // Opens the account deletion popup, whose OK button asks the player to type a confirmation
        // word.
        HPrefabMng.I.CreatePrefab("PopupOffset_III", E_H_RESOURCELOAD.E_CURRENTSCENE, "S_AccountDeletePopup", -2, string.Empty, string.Empty);
    }
}
