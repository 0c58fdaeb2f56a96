/*
 * Slides a UI object horizontally between the resting local position recorded in Start and a point
 * fDamp units to its left. Each frame it eases toward whichever of the two matches bShow. Callers
 * switch between them through ShowFlag. If a BoxCollider is attached, it is enabled only while the
 * object is shown, so it can be clicked only in that state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIMoveLeftRight : MonoBehaviour
{
    Vector2                         PosVec2;
    Vector2                         DesPosVec2;
    public bool                     bShow;
    bool                            bCalc;
    BoxCollider                     ColliderUI;
    private bool                    LeftMoveClac = true;
    private bool                    RightMoveCalc = true;
    public float                    fScaleSpeed = 8.0f;
    public float                    fDamp = 150.0f;
    private float                   fDelayTime = 0.5f;
    void Start ()
    {
        // The rest position is read only once, so moving the object afterwards does not change
        // where it returns to.
        PosVec2 = this.gameObject.transform.localPosition;
        ColliderUI = this.gameObject.transform.GetComponent<BoxCollider>();
        if (ColliderUI)
            ColliderUI.enabled = false;
        StartCoroutine(UIMOveDelay(fDelayTime));
    }
    void Update ()
    {
        UIMove();
    }
    public void ShowFlag(bool bFlag)
    {
        bShow = bFlag;
        // Hiding turns the collider off at once instead of waiting for the next Update.
        if (bFlag == false)
        {
            if (ColliderUI)
                ColliderUI.enabled = false;
        }
        LeftMoveClac = true;
        RightMoveCalc = true;
        StartCoroutine(UIMOveDelay(fDelayTime));
    }
    public void UIMove()
    {
        // The target is rebuilt every frame, so changing fDamp at runtime takes effect
        // immediately; with rest x 0 and fDamp 150, the shown x is -150.
        DesPosVec2 = new Vector2(PosVec2.x - fDamp, PosVec2.y);
        if (bShow == true) //좌우출력 선택UI
        {
            Vector2 Scale = new Vector2(gameObject.transform.localPosition.x,
                                         gameObject.transform.localPosition.y);
            // At speed 8 and a 0.016s frame, t is 0.128, so each frame covers about 13% of the
            // remaining gap and the motion eases out; Vector2.Lerp clamps t at 1, so a frame
            // longer than 0.125s lands exactly on the target.
            Vector2 outVec = Vector2.Lerp(Scale, DesPosVec2, fScaleSpeed * Time.smoothDeltaTime);
            if (ColliderUI)
                ColliderUI.enabled = true;
            gameObject.transform.localPosition = new Vector3(outVec.x, outVec.y, gameObject.transform.localPosition.z);
        }
        else
        {
            if (ColliderUI)
                ColliderUI.enabled = false;
            Vector2 Scale = new Vector2(gameObject.transform.localPosition.x,
                                        gameObject.transform.localPosition.y);
            Vector2 outVec = Vector2.Lerp(Scale, PosVec2, fScaleSpeed * Time.smoothDeltaTime);
            gameObject.transform.localPosition = new Vector3(outVec.x, outVec.y, gameObject.transform.localPosition.z);
        }
    }
    IEnumerator UIMOveDelay(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        bCalc = true;
        StopCoroutine("UIMOveDelay");
    }
}
