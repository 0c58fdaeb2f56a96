/*
 * Makes the potion sprite visible only when an experience potion was used. Otherwise the sprite
 * keeps its state from the scene.
 */
using UnityEngine;

public class JResultPotion : MonoBehaviour {

    public UISprite PotionSprite;

	void Start () 
    {
        PotionSprite = this.GetComponent<UISprite>();
        if (JGameDataMng.I.ExpPotion == true)
        {
            PotionSprite.enabled = true;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
