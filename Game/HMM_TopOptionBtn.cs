using UnityEngine;

public class HMM_TopOptionBtn : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Opens the options popup with no server request.
	/// </summary>
	void OnClick() {
		HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_CURRENTSCENE, "J_OptionInfo", -1.0f, "", "");
	}
}
