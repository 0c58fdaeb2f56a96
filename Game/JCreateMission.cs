/*
 * Builds the mission lists on start. It creates one J_MissionInfo row per mission under the daily
 * or the weekly table, fills each row from its mission data, and records the row names so
 * OnDestroy can remove them.
 */
using System.Collections.Generic;
using UnityEngine;

public class JCreateMission : MonoBehaviour
{
    public GameObject Today;
    public GameObject Week;

    public UITable TodayTable;
    public UITable WeekTable;

    /// <summary>
    /// The names of every row created by Start. OnDestroy uses this list to destroy them by name.
    /// </summary>
    public List<string> MissionObj = new List<string>();

    // Use this for initialization
    void Start()
    {
        // The counters are shared by both passes, so names stay unique. Two battle daily missions
        // and one puzzle daily mission become TodayMission0, 1 and 2.
        int iTodayNum = 0;
        int iWeekNum = 0;
        GameObject TodayMission = null;

        // The first pass takes only Battle missions. The second takes Puzzle ones, so battle rows
        // come before puzzle rows in each table.
        foreach (GameCommon.PMission_Data data in Mng.I.MeUserInfo.UserTable.MissionData.Values)
        {
            // Missions whose location is neither Battle nor Puzzle get no row. Neither do missions
            // whose category is not Daily or Weekly.
            if (data.location == "Battle")
            {
                if (data.category == "Daily")
                {
                    // Daily rows go under TodayMissionOffset and weekly rows under
                    // WeekMissionOffset, each named with its running counter.
                    TodayMission = HPrefabMng.I.CreatePrefab("TodayMissionOffset", E_H_RESOURCELOAD.E_CURRENTSCENE, "J_MissionInfo", -1f, "TodayMission" + iTodayNum);
                    TodayMission.GetComponent<JMissionInfo>().SetInfo(data);
                    MissionObj.Add(TodayMission.name);
                    iTodayNum++;
                }
                else if (data.category == "Weekly")
                {
                    TodayMission = HPrefabMng.I.CreatePrefab("WeekMissionOffset", E_H_RESOURCELOAD.E_CURRENTSCENE, "J_MissionInfo", -1f, "WeekMission" + iWeekNum);
                    TodayMission.GetComponent<JMissionInfo>().SetInfo(data);
                    MissionObj.Add(TodayMission.name);
                    iWeekNum++;
                }
            }
        }

        // The second pass repeats the first pass exactly, but for Puzzle missions.
        foreach (GameCommon.PMission_Data data in Mng.I.MeUserInfo.UserTable.MissionData.Values)
        {
            if (data.location == "Puzzle")
            {
                if (data.category == "Daily")
                {
                    TodayMission = HPrefabMng.I.CreatePrefab("TodayMissionOffset", E_H_RESOURCELOAD.E_CURRENTSCENE, "J_MissionInfo", -1f, "TodayMission" + iTodayNum);
                    TodayMission.GetComponent<JMissionInfo>().SetInfo(data);
                    MissionObj.Add(TodayMission.name);
                    iTodayNum++;
                }
                else if (data.category == "Weekly")
                {
                    TodayMission = HPrefabMng.I.CreatePrefab("WeekMissionOffset", E_H_RESOURCELOAD.E_CURRENTSCENE, "J_MissionInfo", -1f, "WeekMission" + iWeekNum);
                    TodayMission.GetComponent<JMissionInfo>().SetInfo(data);
                    MissionObj.Add(TodayMission.name);
                    iWeekNum++;
                }
            }
        }

        // Setting repositionNow makes both tables lay out the rows just added.
        TodayTable.repositionNow = true;
        WeekTable.repositionNow = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Destroys each created row by its recorded name when this object is destroyed.
    /// </summary>
    void OnDestroy()
    {
        for (int i = 0; i < MissionObj.Count; i++)
        {
            HPrefabMng.I.DestroyPrefab(MissionObj[i]);
        }
    }
}
