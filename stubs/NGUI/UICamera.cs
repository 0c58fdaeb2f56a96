// Stand-in for NGUI 2's UICamera: marks a camera that sends touches to widgets; clicks come from the engine stand-in's Engine.Click.
using UnityEngine;

public class UICamera : MonoBehaviour
{
}
