/*
 * Loads a ranking entry's profile picture once the entry scrolls into the scroll view camera's
 * vertical range, taking the user ID from the object's name. Start parses the ID, Update watches
 * the viewport position and starts GetFaceBookImg a single time, and that coroutine puts the
 * downloaded texture on RankPhotoSprite through a new material.
 */
using UnityEngine;
using System;
using System.Collections;


public class HBR1_RankingBtn : MonoBehaviour
{

    public UILabel RankingRankLabel, RankNameLabel;
    public UITexture RankPhotoSprite;

    public UIDragCamera DragCam;        // ScroolView의 UIDrag카메라
    public UISlicedSprite RankingRankSelectSprite;


    public UISprite HRP_RankImgSpirte;
    public UISprite HRP_RankNumSpirte;

    public Shader UserShader;
    public Material Mat;

    public WWW www;

    public Camera Cam;
    private Vector3 Pos;

    public string sID = string.Empty;
    bool bImgLoadFlag;
    float fImgLoadDelayTime = 5.0f;

    void Start()
    {
        Cam = GameObject.Find("HBR1_ScrollViewCamera").GetComponent<Camera>();
        // Strips the last seven characters and everything up to the first slash, so
        // "row/12345(Clone)" becomes "12345"; a name shorter than seven characters makes Substring
        // throw.
        int len = this.transform.name.Length - 7;
        sID = transform.name.Substring(0, len);
        int nIndex = sID.IndexOf("/");
        sID = sID.Substring(nIndex + 1);
    }

   

    void Update()
    {
        Pos = Cam.WorldToViewportPoint(transform.position);

        // The flag is set even when the ID is empty, so each entry tries to load its picture at
        // most once.
        if (Pos.y > 0.0f && Pos.y < 1.0f)
        {
            if (!bImgLoadFlag)
            {
                bImgLoadFlag = true;
                if(sID.Length != 0)
                {
                    StartCoroutine("GetFaceBookImg", sID);
                }	         
            }
        }
    }

    private void Destroy()
    {
        www.Dispose();
        Destroy(Mat);
        www = null;
        Mat = null;
    }

    void OnClick()
    {

    }

    IEnumerator GetFaceBookImg(string sID)
    {
        WWW www = new WWW("https://graph.facebook.com/" + sID+ "/picture");
        yield return www;

        Mat = new Material(UserShader);
        Mat.mainTexture = new Texture2D(60, 60, TextureFormat.RGB24, false, false);
        RankPhotoSprite.material = Mat;
        RankPhotoSprite.material.mainTexture = (www.texture);
    }

    IEnumerator SetLoadImg(string sID)
    {
        yield return new WaitForSeconds(fImgLoadDelayTime);
        StartCoroutine("GetFaceBookImg", sID);
    }
}
