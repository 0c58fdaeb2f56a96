using UnityEngine;
using JsonFx.Json;
using GameCommon;

using MyJSONClasses;
using MiscClass;
using P31RestKit;
using DataCenterDefine;

#if UNITY_ANDROID
using OnePF;
#endif

public class PWebCallback : MonoBehaviour
{
}
