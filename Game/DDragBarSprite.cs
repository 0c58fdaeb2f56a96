/*
 * Animates a drag bar sprite: enabling shows it and applies DragBarRotation, Update then eases its
 * scale toward DragBarScale, and disabling hides it and resets the scale to 16 x 1 so the next
 * enable grows it again.
 */
using UnityEngine;

public class DDragBarSprite : MonoBehaviour 
{
    UISprite MySprite;
    Vector3 OriginScale = new Vector3(16, 1, 1);
    public Vector3 DragBarRotation = new Vector3(0, 0, 0);
    public Vector3 DragBarScale = new Vector3(16, 97, 1);

    bool bIsDragAni; 

    void OnEnable()
    {
        MySprite.enabled = true;

        bIsDragAni = true;

        transform.localEulerAngles = DragBarRotation;
    }

    void OnDisable()
    {
        MySprite.enabled = false;
        bIsDragAni = false;

        transform.localScale = OriginScale;
    }

    void Awake()
    {
        MySprite = GetComponent<UISprite>();
    }

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (bIsDragAni)
        {
            // A factor of frame time times 30 closes about half the remaining gap per frame at 60
            // frames per second.
            transform.localScale = Vector3.Lerp(transform.localScale, DragBarScale, Time.smoothDeltaTime * 30); 
        }
	}
}
