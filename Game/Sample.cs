using UnityEngine;

/// <summary>
/// A click loads the named scene asynchronously.
/// </summary>
public class Sample : MonoBehaviour {

	public string SceneName;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
	}

	void OnClick() {		
		HEtcMng.I.LoadLevelAsync(SceneName);
	}
}
