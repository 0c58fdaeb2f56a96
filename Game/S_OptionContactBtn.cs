/*
 * At Start, a coroutine requests the community page and sets UrlLoad when the request finishes. A
 * click opens the page in the browser only after that point; earlier clicks do nothing.
 */
using UnityEngine;
using System.Collections;

public class S_OptionContactBtn : MonoBehaviour
{
    private bool UrlLoad;
    private string Url = "https://www.gamepage.example/community";

	// Use this for initialization
	void Start () 
    {
        UrlLoad = false;
        StartCoroutine(LoadView());
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public IEnumerator LoadView()
    {
        WWW www = new WWW(Url);
        yield return www;
        UrlLoad = true;

    }

    void OnClick()
    {
        if (UrlLoad)
        {
            Application.OpenURL(Url);
        }
    }
}
