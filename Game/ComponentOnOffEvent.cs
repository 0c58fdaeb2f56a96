/*
 * Keeps this object's box collider off from Start and lets it be switched later, and can activate
 * or deactivate named scene objects together with their children.
 */
using UnityEngine;

public class ComponentOnOffEvent : MonoBehaviour {

    BoxCollider ColliderBox;
    BoxCollider ChildColliderBox;

	private void Start () {
        ColliderBox = ((Transform)this.transform).GetComponent<BoxCollider>();
        if (ColliderBox)
        {
            ColliderBox.enabled = false;
        }
	}
	
	private void Update () {
        if (ColliderBox == null)
        {
            // Retries the lookup each frame until a collider is found.
            ColliderBox = ((Transform)this.transform).GetComponent<BoxCollider>();
        }
	}

    /// <summary>
    /// BoxCollider의 on/off
    /// </summary>
    /// <param name="bFlag"></param>
    private void BoxColliderOnOff(int bFlag)
    {
        if (ColliderBox == null)
        {
            ColliderBox = ((Transform)this.transform).GetComponent<BoxCollider>();
        }

        if (ColliderBox == null)
        {
            return;
        }

        // Only 1 enables the collider; 0 or any other value disables it.
        if (bFlag == 1)
        {
            ColliderBox.enabled = true;
        }
        else
        {
            ColliderBox.enabled = false;
        }
    }

    /// <summary>
    /// 특정 GameObject의 On
    /// </summary>
    /// <param name="sGameObjectName"></param>
    private void GameObjectActiveEnable(string sGameObjectName)
    {
        // GameObject.Find only returns active objects, so an inactive target is not found and
        // nothing happens.
        GameObject ObjectGame = GameObject.Find(sGameObjectName);
        if(ObjectGame)
        {
            ObjectGame.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// 특정 GameObject의 Off
    /// </summary>
    /// <param name="sGameObjectName"></param>
    private void GameObjectActiveDisable(string sGameObjectName)
    {
        // A name that is not found is ignored; otherwise the object and all its children are
        // deactivated.
        GameObject ObjectGame = GameObject.Find(sGameObjectName);
        if (ObjectGame)
        {
            ObjectGame.SetActiveRecursively(false);
        }
    }
}
