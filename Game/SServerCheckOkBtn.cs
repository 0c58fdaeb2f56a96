/*
 * At Start, a coroutine requests the community page and sets UrlLoad once the request finishes. A
 * click opens the page in the browser only if that has happened, then quits the application.
 */
using System.Collections;
using UnityEngine;

public class SServerCheckOkBtn : MonoBehaviour
{
    private bool UrlLoad;
    private string Url = "https://www.gamepage.example/community";

    // Use this for initialization
    void Start()
    {
        UrlLoad = false;
        StartCoroutine(LoadView());

    }

    // Update is called once per frame
    void Update()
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
        // Quit runs on every click, whether or not the page was opened.
        Application.Quit();
    }
}
