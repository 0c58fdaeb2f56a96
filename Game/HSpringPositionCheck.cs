using UnityEngine;

public class HSpringPositionCheck : MonoBehaviour
{
    // 선언.
    public GameObject OffsetGam;

    public SpringPosition SPositionSc;

    private bool bSwitchOn = false;
    private bool bEnable = false;

    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        // The SpringPosition is looked up lazily and the check is retried every frame until it is
        // found.
        if(SPositionSc == null)
            SPositionSc = transform.GetComponent<SpringPosition>();

        if (SPositionSc == null)
            return;

        if (SPositionSc.enabled == false)
            bSwitchOn = true;
        else
            bSwitchOn = false;

        // 임시로 만들어 꺼진 이벤트에서 500 pixel 얻어올때마다 487 pixel을 유지..
        if (bSwitchOn == false)
        {
            // While the spring is running, a list with four or fewer children has its target y
            // pinned to 3.377, so a short list does not drift.
            if (OffsetGam.transform.GetChildCount() <= 4)
                SPositionSc.target = new Vector3(SPositionSc.target.x, 3.377f, SPositionSc.target.z);
            
            bEnable = false;
        }
    }
}
