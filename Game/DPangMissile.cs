/*
 * Animates a missile in two phases kept in m_nAnimation: it first grows toward a scale of 1.5,
 * then eases its local position toward (85, 450, -5), destroying the object when its y is at least
 * 460.
 */
using UnityEngine;

public class DPangMissile : MonoBehaviour 
{
    int m_nAnimation;
    Vector3 vOriginScale = new Vector3(0.1f, 0.1f, 1);
    Vector3 vTargetScale = new Vector3(1.5f, 1.5f, 1);
    Vector3 vTargetPos = new Vector3(85, 450, -5);

    void OnDisable()
    {
        enabled = true;
    }

	// Use this for initialization
    void Awake()
    {
        m_nAnimation = 1;
    }

	void Start () 
    {
        // This setting is global, so missiles and object tiles stop colliding everywhere once any
        // missile starts.
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Missile"), LayerMask.NameToLayer("ObjectTile"), true);
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (m_nAnimation == 1)
        {
            // At 60 frames per second each frame covers about 7 percent of the remaining gap.
            transform.localScale = Vector3.Lerp(transform.localScale, vTargetScale, Time.smoothDeltaTime * 4);

            // Lerp only approaches the target, so a scale y of 1.3 counts as done and snaps to
            // 1.5.
            if (transform.localScale.y >= vTargetScale.y - 0.2f)
            {
                transform.localScale = vTargetScale;
                m_nAnimation = 2;
            }
        }
        else if (m_nAnimation == 2)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, vTargetPos, Time.smoothDeltaTime * 3);

            if (transform.localPosition.y >= vTargetPos.y + 10)
            {
                DestroyObject(transform.gameObject);
            }
        }
	}
}
