/*
 * Shows one obtained item as a sprite and a text label, both cached from its first two children.
 */
using UnityEngine;

public class DGetItemPrefab : MonoBehaviour {

    private UISprite Sprite;
    private UILabel Label;

    void Awake()
    {
        Label = transform.GetChild(0).GetComponent<UILabel>();
        Sprite = transform.GetChild(1).GetComponent<UISprite>();
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
   
    }


    /// <summary>
    /// Awake must have run first, because it fills Sprite and Label.
    /// </summary>
    public void SetItem( string ItemSpriteName, string ItemCodeName)
    {
        Sprite.spriteName = ItemSpriteName.ToString();

        Label.text = ItemCodeName;
    }

}
