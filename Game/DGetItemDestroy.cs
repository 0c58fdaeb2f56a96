/*
 * Swaps a result item slot's current child for a prefab that shows this object's item, then
 * destroys this object. Objects with three children carry a label and a sprite and become a
 * money-style entry. Any other object carries one sprite, and that sprite's name picks the prefab
 * to load.
 */
using UnityEngine;

public class DGetItemDestroy : MonoBehaviour {

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
   
    }
    
    public void MyDestroy()
    {
        // Remove(1, 7) keeps the first character and whatever follows the eighth; that remainder
        // picks the matching "ItemList" slot.
        string Index = transform.name.Remove(1, 7);
        //골드나 겜이 아니면 2개가 담겨있으므로 
        if (transform.GetChildCount() == 3)
        {
            // The "ItemList" object with this suffix must exist in the scene and already hold a
            // child, since its first child is destroyed before the new prefab goes in.
            GameObject ParentObj = GameObject.Find( "ItemList" + Index);
            HPrefabMng.I.DestroyPrefab(ParentObj.transform.GetChild(0).gameObject);

            GameObject ItemPrefab = HPrefabMng.I.CreatePrefab(ParentObj, E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/JResultMoneyPrefab", -30.0f, "ItemList" + Index, string.Empty);

            // Copies the amount text and the icon name from this object's second and third
            // children into the new entry.
            ItemPrefab.transform.GetChild(0).GetComponent<UILabel>().text = transform.GetChild(1).GetComponent<UILabel>().text;
            ItemPrefab.transform.GetChild(1).GetComponent<UISprite>().spriteName = transform.GetChild(2).GetComponent<UISprite>().spriteName;
            
        }
        else
        {
            string SpriteName = transform.GetChild(1).GetComponent<UISprite>().spriteName;
            // Drops the last four characters of the sprite name; the rest becomes the middle of
            // the prefab path.
            string GetObjectName = SpriteName.Remove(SpriteName.Length - 4, 4);

            GameObject ParentObj = GameObject.Find("ItemList" + Index);
            HPrefabMng.I.DestroyPrefab(ParentObj.transform.GetChild(0).gameObject);
            
            GameObject ItemPrefab = HPrefabMng.I.CreatePrefab(ParentObj, E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/JResut" + GetObjectName + "Prefab", -30.0f, "ItemList" + Index, string.Empty);
            ItemPrefab.transform.GetChild(0).GetComponent<UISprite>().spriteName = SpriteName;
            
        }

        HPrefabMng.I.DestroyPrefab(transform.gameObject);

    }

}
