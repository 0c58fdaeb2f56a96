/*
 * Static flags, values and a mission list shared across scenes. MissionDataCount is a separate
 * field, and nothing here keeps it equal to MissionData.Count.
 */
using System.Collections.Generic;
using GameCommon;
using UnityEngine;

public static class DTakeItem
{
    public static bool bTakeFeverStart = false;
    public static bool bTakeHourGlass  = false;
    public static bool bTakeRainbowBlock  = false;
    public static bool bTakeLongCombo  = false;

    public static int nCharLevel = 0;
    public static byte nTreasureBoxPercentage = 70;

    public static List<PMission_Data> MissionData = new List<PMission_Data>();
    public static int MissionDataCount = 0;
}
