// A plain stand-in for the haptic plugin's component, which can't be had here.
using UnityEngine;

public class HapticProperties : MonoBehaviour
{
    // Whether the pen must hold the object to move it
    public bool fixedObj;
}
