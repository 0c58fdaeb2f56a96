using UnityEngine;
using JsonFx.Json;
using GameCommon;


#if UNITY_ANDROID
using OnePF;
#endif

public class PWebCallback : MonoBehaviour
{
}
