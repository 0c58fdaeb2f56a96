using UnityEngine;

/// <summary>
/// Copies the parent camera's field of view every frame, so this camera needs a parent that has a
/// Camera.
/// </summary>
public class CCameraSameFov : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		camera.fov = transform.parent.camera.fov;
	}
}
