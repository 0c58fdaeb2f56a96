/*
 * Loads the chosen character's prefab under the character offset when the object wakes, and puts
 * it on the third popup layer.
 */
using UnityEngine;

public class DCharController : MonoBehaviour {

    private GameObject CharObj;

    void Awake()
    {
        // The resource path is built from the player's character number, so each number needs its
        // own "Char/DChar…Prefab".
        CharObj = HPrefabMng.I.CreatePrefab("Char_Offset", E_H_RESOURCELOAD.E_ADVENTURESCENE, "Char/DChar" + DAdvSceneMng.I.MyCharNumber + "Prefab", 0.0f, "ResultCharPrefab", string.Empty);
        CharObj.gameObject.layer = LayerMask.NameToLayer("PopupOffset_III");
        // Only the root and its first child are moved to this layer here.
        CharObj.transform.GetChild(0).gameObject.layer = LayerMask.NameToLayer("PopupOffset_III");
    }

    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
   
    }

}
