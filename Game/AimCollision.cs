using UnityEngine;

public class AimCollision : MonoBehaviour {
	private	BoxCollider		Col;						// 에임의 콜라이더를 가진 변수
	private int				Distance;					// 두 UP과 DOWN의 Y출의 거리를 나타냄
	// Use this for initialization
	void Start () {
		// This gets the box collider of the aim object.
		Col					=	transform.GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
