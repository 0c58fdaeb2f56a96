/*
 * Fills a health bar sprite with a player's life ratio. who picks the player: Me uses
 * FindMyObject's player, Other uses the first AI player when offline, and otherwise the inspector
 * value stays.
 */
using UnityEngine;

public class JHPSlider : MonoBehaviour
{    
    public string               who;
    private UISprite            fillsprite;
    public GameObject           player;
    private CMotionMng          PlayerMng;
    private float               fDestPos = 1.0f;

	void Start ()
	{
        fillsprite = this.GetComponent<UISprite>();

        if(who == "Me")
        {
            player = FindMyObject.I.MeObject;
        }        
        else if(who == "Other" && !ServerFunction.I.UseNetwork)
        {
            player = CAIPlayerManager.I.GetAIPlayer(0);
        }
                
        PlayerMng = player.transform.FindChild("MotionState").GetComponent<CMotionMng>();
	}
	
	void Update ()
    {        
        // The fill shows the previous frame's ratio; for example, 30 of 120 life appears as 0.25
        // one frame later. The float casts avoid integer division.
        fillsprite.fillAmount = fDestPos;
        fDestPos = (float)PlayerMng.cCharRoot.nLife / (float)PlayerMng.cCharRoot.nMaxLife;
	}
}
