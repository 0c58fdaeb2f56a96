/*
 * Sends per-user requests to a game server and routes each reply on to a response handler. Each
 * public Send method packs the device id from HFBookMng and the given user into a JSON object and
 * starts a private coroutine. That coroutine builds a POST with wwwdata, starts CheckProgress
 * alongside it to show a loading prefab, and waits for the request to finish. Reply text goes to
 * the matching static PUserResponse method on success; otherwise a matching PGameNetworkingMessage
 * error is sent through HEtcMng. The only shared state is url_Path, which each request overwrites.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GameCommon;
using JsonFx.Json;

/// <summary>
/// Must sit on a GameObject, because every request runs as a coroutine through this component's
/// StartCoroutine.
/// </summary>
public class PUserRequest : MonoBehaviour
{
    /// <summary>
    /// Holds only the most recently built request URL; each call to wwwdata replaces it, so with
    /// overlapping requests it reflects the last one started.
    /// </summary>
    public string url_Path = string.Empty;

    //    ==================================================================
    //    UPDATE TICKET - DATE
    //    ==================================================================
    public void SendTicketTimeUpdate( string user )
    //    ==================================================================
    {
        Dictionary<string, string> ticket_data = new Dictionary<string, string>();
        // The body always has exactly two keys, so a sample payload looks like
        // {"deviceid":"...","user":"..."}.
        ticket_data.Add( "deviceid", HFBookMng.I.sDeviceID );
        ticket_data.Add( "user", user );
        
        // The JSON string is built before the coroutine starts, so the coroutine receives its own
        // copy of the text and not the dictionary.
        StartCoroutine( SendTicketTimeUpdateData( JsonWriter.Serialize( ticket_data ) ) );
        
        // Clearing happens after serialization, so it does not change what gets sent.
        ticket_data.Clear();
    }

    private IEnumerator SendTicketTimeUpdateData( string data )
    {
        // The request begins as soon as the WWW is constructed inside wwwdata, before the first
        // yield.
        WWW www = wwwdata( data, "user/ticket_time_update.php" );
        
        // The loading indicator runs as a separate coroutine that polls the same WWW, so this
        // method does not manage the indicator itself.
        StartCoroutine( CheckProgress( www, "SendTicketTimeUpdateData" ) );
        yield return www;

        // A request counts as successful only when it finished and reported no error; an HTTP or
        // network error, or an unfinished request, takes the error branch.
        if( www != null && www.isDone == true && www.error == null )
        {
            // Passes the raw reply text unparsed; parsing is left to PUserResponse.
            PUserResponse.ReceiveTicketTimeUpdate( www.text );
        }
        else
        {
            // Each endpoint has its own error message, so listeners can tell which request failed.
            HEtcMng.I.SendResponseMessage( PGameNetworkingMessage.OnTicketTimeUpdateError );
        }
    }

    //    ==================================================================
    //    GET USER ACC
    //    ==================================================================
    public void SendSlotAcc( string user )
    //    ==================================================================
    {
        Dictionary<string, string> slot_acc = new Dictionary<string, string>();
        slot_acc.Add( "deviceid", HFBookMng.I.sDeviceID );
        slot_acc.Add( "user", user );

        StartCoroutine( SendSlotAccData( JsonWriter.Serialize( slot_acc ) ) );

        slot_acc.Clear();
    }

    private IEnumerator SendSlotAccData( string data )
    {
        // Uses the same flow as the ticket request, differing only in endpoint, handler and error
        // message.
        WWW www = wwwdata( data, "user/user_slot_acc.php" );

        StartCoroutine( CheckProgress( www, "SendSlotAccData" ) );
        yield return www;

        if( www != null && www.isDone == true && www.error == null )
        {
            PUserResponse.ReceiveSlotAcc( www.text );
        }
        else
        {
            HEtcMng.I.SendResponseMessage( PGameNetworkingMessage.OnSlotAccError );
        }
    }

    //    ==================================================================
    //    GET USER SKILL
    //    ==================================================================
    public void SendSlotSkill( string user )
    //    ==================================================================
    {
        Dictionary<string, string> slot_skill = new Dictionary<string, string>();
        slot_skill.Add( "deviceid", HFBookMng.I.sDeviceID );
        slot_skill.Add( "user", user );

        StartCoroutine( SendSlotSkillData( JsonWriter.Serialize( slot_skill ) ) );

        slot_skill.Clear();
    }
    
    private IEnumerator SendSlotSkillData( string data )
    {
        // Same flow as the others, aimed at the skill endpoint.
        WWW www = wwwdata( data, "user/user_slot_skill.php" );
        
        StartCoroutine( CheckProgress( www, "SendSlotSkillData" ) );
        yield return www;
        
        if( www != null && www.isDone == true && www.error == null )
        {
            PUserResponse.ReceiveSlotSkill( www.text );
        }
        else
        {
            HEtcMng.I.SendResponseMessage( PGameNetworkingMessage.OnSlotSkillError );
        }
    }

    //    ==================================================================
    //    GET USER INVEN_ITEM
    //    ==================================================================
    public void SendInvenItem( string user )
    //    ==================================================================
    {
        Dictionary<string, string> inven_item = new Dictionary<string, string>();
        inven_item.Add( "deviceid", HFBookMng.I.sDeviceID );
        inven_item.Add( "user", user );

        StartCoroutine( SendInvenItemData( JsonWriter.Serialize( inven_item ) ) );

        inven_item.Clear();
    }
    
    private IEnumerator SendInvenItemData( string data )
    {
        // Same flow, aimed at the inventory item endpoint.
        WWW www = wwwdata( data, "user/user_inven_item.php" );
        
        StartCoroutine( CheckProgress( www, "SendInvenItemData" ) );
        yield return www;
        
        if( www != null && www.isDone == true && www.error == null )
        {
            PUserResponse.ReceiveInvenItem( www.text );
        }
        else
        {
            HEtcMng.I.SendResponseMessage( PGameNetworkingMessage.OnInvenItemError );
        }
    }

    //    ==================================================================
    //    GET USER SLOT_INVEN_ALL
    //    ==================================================================
    public void SendSlotInvenAll( string user )
    //    ==================================================================
    {
        Dictionary<string, string> slot_inven_all = new Dictionary<string, string>();
        slot_inven_all.Add( "deviceid", HFBookMng.I.sDeviceID );
        slot_inven_all.Add( "user", user );

        StartCoroutine( SendSlotInvenAllData( JsonWriter.Serialize( slot_inven_all ) ) );

        slot_inven_all.Clear();
    }
    
    private IEnumerator SendSlotInvenAllData( string data )
    {
        // Same flow, aimed at the combined slot and inventory endpoint.
        WWW www = wwwdata( data, "user/user_slot_inven_all.php" );
        
        StartCoroutine( CheckProgress( www, "SendSlotInvenAllData" ) );
        yield return www;
        
        if( www != null && www.isDone == true && www.error == null )
        {
            PUserResponse.ReceiveSlotInvenAll( www.text );
        }
        else
        {
            HEtcMng.I.SendResponseMessage( PGameNetworkingMessage.OnSlotInvenAllError );
        }
    }

    //    ==================================================================
    //    GET USER MISSION
    //    ==================================================================
    public void SendMission( string user )
    //    ==================================================================
    {
        Dictionary<string, string> mission = new Dictionary<string, string>();
        mission.Add( "deviceid", HFBookMng.I.sDeviceID );
        mission.Add( "user", user );
        
        StartCoroutine( SendMissionData( JsonWriter.Serialize( mission ) ) );

        mission.Clear();
    }
    
    private IEnumerator SendMissionData( string data )
    {
        // Same flow, aimed at the mission endpoint.
        WWW www = wwwdata( data, "user/user_mission.php" );
        
        StartCoroutine( CheckProgress( www, "SendMissionData" ) );
        yield return www;
        
        if( www != null && www.isDone == true && www.error == null )
        {
            PUserResponse.ReceiveMission( www.text );
        }
        else
        {
            HEtcMng.I.SendResponseMessage( PGameNetworkingMessage.OnMissionError );
        }
    }






    //    ==================================================================
    private WWW wwwdata( string data, string url )
    //    ==================================================================
    {
        // UTF-8 is used both to count the bytes for the header and to encode the body, so the two
        // always match.
        Encoding encoding = new UTF8Encoding();

        Hashtable headers = new Hashtable();
        headers.Add( "Content-Type", "text/json" );
        // Counts bytes, not characters: a body containing "é" counts it as 2 bytes, not 1.
        headers.Add( "Content-Length", encoding.GetByteCount( data ) );

        // Random.Range with int bounds excludes the upper bound, so temRand falls between 0 and
        // 99998, for example "user/user_mission.php?temRand=4521" appended to the fixed base path.
        url_Path = "http://203.0.113.10:26259/shootingfesta/" + url + "?temRand=" + Random.Range(0, 99999);

        // Supplying a byte body makes WWW send a POST with the given headers.
        WWW send = new WWW( url_Path, encoding.GetBytes( data ), headers );

        return send; 
    }

    //    ==================================================================
    IEnumerator CheckProgress( WWW www, string msg )
    //    ==================================================================
    {
        // Every request creates its own loading prefab here, and that prefab is removed only when
        // this request's poll loop ends.
        HPrefabMng.I.CreateLoadingPrefab( false, true, "PopupOffset_IV" );
        
        // The loop exits on both success and failure, because isDone becomes true either way.
        while( !www.isDone )
        {
            // Checks every 0.1 seconds rather than every frame, so the prefab may linger up to
            // about 0.1 s after the request finishes.
            yield return new WaitForSeconds( 0.1f );
        }
        
        HPrefabMng.I.DestroyLoadingPrefab();
    }
}
