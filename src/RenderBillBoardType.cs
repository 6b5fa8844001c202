/*
 * Billboard render modes Normal, Horizontal and Vertical, valued 0 to 2.
 */
using UnityEngine;

public enum RenderBillBoardType
{
    Normal = 0,
    Horizontal = 1,
    Vertical = 2
}
