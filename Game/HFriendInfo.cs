/*
 * Plain data holder for one friend's score, install flag, id and name.
 */
using UnityEngine;

public class HFriendInfo   
{
    public int Score = 0;
    public bool bInstalled = false;
    public string sID = string.Empty;
    public string sName = string.Empty;

    public HFriendInfo() { }
    
}
