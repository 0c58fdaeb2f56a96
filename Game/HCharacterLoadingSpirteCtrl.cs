using UnityEngine;

/// <summary>
/// Sprite control of the loading object in the mailbox outbox list (HP_TabOutboxPopupScrollView
/// holds it); nothing calls into it.
/// </summary>
public class HCharacterLoadingSpirteCtrl : MonoBehaviour
{
}
