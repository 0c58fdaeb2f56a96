/*
 * Holds references to one entry's count label, object sprite and background sprite; it has no
 * behavior of its own.
 */
using UnityEngine;

public class POP_GroupPreafb : MonoBehaviour
{
    public UILabel CountLabel;
    public UISprite ObjectSprite;
    public UISprite BackSprite;
	
}
