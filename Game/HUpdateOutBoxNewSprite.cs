using UnityEngine;

public class HUpdateOutBoxNewSprite : MonoBehaviour
{
    public UISprite NewSpirte;

    // Use this for initialization
    void Start()
    {
        NewSpirte.enabled = false;
        OnUpdateNewSpirteMessage();
    }

    // Update is called once per frame
    void Update()
    {
    }

    // 서버에게 요청시 New Sprite 상태.
    void OnUpdateNewSpirteMessage()
    {
        // Runs from Start and from the broadcast message. The sprite is shown only when the check
        // returns true.
        if (HEtcMng.I.MailStorageListSpriteOnOffCheck() == true)
        {
            if (NewSpirte)
                NewSpirte.enabled = true;
        }
        else
            NewSpirte.enabled = false;
    }
}
