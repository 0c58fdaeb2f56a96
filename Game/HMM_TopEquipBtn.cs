/*
 * A button whose Start, Update and click handlers are empty, so clicking it does nothing.
 */
using UnityEngine;
public class HMM_TopEquipBtn : MonoBehaviour
{
    void Start()
    {
    }
    void Update()
    {
    }
    void OnClick()
    {
    }
}
