/*
 * Shows a large character image by loading a prefab whose path is built from the character id and
 * making it a child of this object. Start picks the id from who: the player's character, the AI's
 * character, or 1200 for a user battle. Any other value keeps the id set in the inspector. Reset
 * destroys the instance, and ReDraw builds a new one for the current charNum.
 */
using UnityEngine;

[AddComponentMenu("Evleria/SelectBigChar")]
public class JSelectBigChar : MonoBehaviour {

  	// Use this for initialization
    private GameObject charObj;
    private UISprite charSprite;

    public int charNum;
    public E_J_SETINFOWHO who;


    void Start () 
    {
        switch (who)
        {
            case E_J_SETINFOWHO.E_J_SETINFOWHO_ME:
                {
                    charNum = Mng.I.MeUserInfo.UserTable.character;
                }
                break;
            case E_J_SETINFOWHO.E_J_SETINFOWHO_AI:
                {
                    charNum = Mng.I.MeUserInfo.UserTable.Ai.character;
                }
                break;
            case E_J_SETINFOWHO.E_J_SETINFOWHO_USERBATTLE:
                {
                    charNum = 1200;
                }
                break;

        }

        // For example, charNum 1200 loads ".../512SizeCharPrefab/JChar1200Prefab".
        string name = "0_Common/1_Prefabs/512SizeCharPrefab/JChar" + charNum + "Prefab";
        GameObject temp =(GameObject)Resources.Load(name, typeof(GameObject));


        charObj = Instantiate(temp, transform.position, Quaternion.identity) as GameObject;

        // The prefab's own local scale and rotation are read before the instance is reparented and
        // then set again afterward. The zero local position puts the image at this object's
        // origin.
        Vector3 Temp1 = temp.transform.localScale;
        Vector3 Temp2 = temp.transform.localEulerAngles;        

        charObj.transform.parent = this.transform;
        charObj.transform.localScale = Temp1;
        charObj.transform.localEulerAngles = Temp2;
        charObj.transform.localPosition = Vector3.zero;

        charSprite = charObj.GetComponent<UISprite>();

        // In the "6_Result" scene the sprite color is set to white.
        if (Application.loadedLevelName == "6_Result")
        {
            charSprite.color = Color.white;
        }

        charSprite.enabled = true;        
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    public void Reset()
    {
        DestroyObject(charObj);
        charObj = null;
    }

    /// <summary>
    /// Loads from a path under "Item/" and restores only the local scale, so the instance keeps the
    /// rotation it was given when created.
    /// </summary>
    public void ReDraw()
    {
        DestroyObject(charObj);
        string name = "0_Common/1_Prefabs/Item/512SizeCharPrefab/JChar" + charNum + "Prefab";
        GameObject temp = (GameObject)Resources.Load(name, typeof(GameObject));

        Vector3 Temp1 = temp.transform.localScale;

        charObj = Instantiate(temp, transform.position, Quaternion.identity) as GameObject;

        charObj.transform.parent = this.transform;
        charObj.transform.localScale = Temp1;
        charObj.transform.localPosition = Vector3.zero;

        // charSprite now refers to the sprite of the instance created here.
        charSprite = charObj.GetComponent<UISprite>();
        charSprite.enabled = true;  
    }
}
