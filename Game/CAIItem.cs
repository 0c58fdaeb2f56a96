/*
 * Holds an item value with two serializable flags, bUse and bNextTurn.
 */
using UnityEngine;

[System.Serializable]
public class CAIItem
{
	public ItemEnum Item;
	public bool bUse;
	public bool bNextTurn;
}
