/*
 * Slides a UI object vertically between its resting local position from Start and a point fDamp
 * units below it. Every Update eases it toward one of those points depending on bShow. ShowFlag is
 * how callers change that choice. An attached BoxCollider is switched on only while the object is
 * shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIMoveUpDown : MonoBehaviour
{
    Vector2                         PosVec2;
    Vector2                         DesPosVec2;
    public bool                     bShow;
    bool                            bCalc;
    BoxCollider                     ColliderUI;
    private bool                    UpMoveCalc = true;
    private bool                    DownMoveCalc = true;
    public float                    fScaleSpeed = 8.0f;
    public float                    fDamp = 150.0f;
    private float                   fDelayTime = 0.5f;
    void Start ()
    {
        // Converting to Vector2 drops z; every position write below reuses the transform's current
        // z instead.
        PosVec2 = this.gameObject.transform.localPosition;
        ColliderUI = this.gameObject.transform.GetComponent<BoxCollider>();
        if (ColliderUI)
            ColliderUI.enabled = false;
        StartCoroutine(UIMOveUpDelay(fDelayTime));
        // This starting value never matters, because UIMove overwrites both components before
        // using them.
        DesPosVec2 = new Vector3(0, 0, 0);
    }
    void Update ()
    {
        UIMove();
    }
    public void ShowFlag(bool bFlag)
    {
        bShow = bFlag;
        // Only hiding touches the collider here; showing leaves it for UIMove to enable on the
        // next frame.
        if (bFlag == false)
        {
            if (ColliderUI)
                ColliderUI.enabled = false;
        }
        UpMoveCalc = true;
        DownMoveCalc = true;
        StartCoroutine(UIMOveUpDelay(fDelayTime));
    }
    public void UIMove()
    {
        DesPosVec2.x = PosVec2.x;
        // Down is negative y, so with rest y 200 and fDamp 150 the shown y is 50.
        DesPosVec2.y = PosVec2.y - fDamp;
        if (bShow == true)
        {
            Vector2 Scale = new Vector2(gameObject.transform.localPosition.x,
                                         gameObject.transform.localPosition.y);
            // Time.smoothDeltaTime averages recent frame times, which keeps the easing steady when
            // single frames spike; t is clamped at 1, so the target is never overshot.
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
    IEnumerator UIMOveUpDelay(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        bCalc = true;
        StopCoroutine("UIMOveUpDelay");
    }
}
