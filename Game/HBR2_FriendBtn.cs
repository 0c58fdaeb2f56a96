/*
 * Holds a list of sprites for a friend button; its Unity callbacks do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class HBR2_FriendBtn : MonoBehaviour
{
   public List<UISprite> DisSpirteList;

	void Start ()
    {

	 }

    void Update ()
    {
	}

    void OnClick()
    {
   
    }


}
