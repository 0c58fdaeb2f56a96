/*
 * Wraps this object's Animation component: Start caches it and applies fSpeed to every clip.
 * Callers then play or stop clips, destroy the object through HPrefabMng by its name, or toggle
 * its BoxCollider.
 */
using UnityEngine;

public class HAnimationCtrlEvent : MonoBehaviour
{
    private Animation       AnimationScript;
    private BoxCollider     BoxColl;      
    public  float           fSpeed = 1.0f;

    // Use this for initialization
    void Start () 
    {
        AnimationScript = transform.GetComponent<Animation>();

        SetAniSpeed( fSpeed );

        BoxColl = transform.GetComponent<BoxCollider>();
	}
    public void ChangeAnimation(string sAniName)
    {
           AnimationScript.Play(sAniName);
    }
    
    public void SetAniSpeed(float fSpeed)
    {
        foreach( AnimationState state in AnimationScript )
        {
            state.speed = fSpeed;
        }
    }

    public void AnimationStop()
    {
        // The component is also fetched here because Stop may be called before Start has cached
        // it.
        if(AnimationScript == null)
        {
            AnimationScript = transform.GetComponent<Animation>();
        }
        AnimationScript.Stop();
    }

    private void DestroyCurrentGameObject()
    {
        HPrefabMng.I.DestroyPrefab( transform.name );
    }
    /// <summary>
    /// 1 enables the collider; any other value disables it.
    /// </summary>
    private void SetBoxCollderFlag( int bFlag )
    {
        if ( bFlag == 1 )
        {
            BoxColl.enabled = true;
        }
        else
        {
            BoxColl.enabled = false;
        }
    }
}
