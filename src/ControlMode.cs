using UnityEngine;

/// <summary>
/// The values start at 1, so a zero default matches neither mode.
/// </summary>
public enum ControlMode
{
    simple = 1, //using buttons
    touch =  2 //using swipe control scheme
}
