using UnityEngine;

/// <summary>
/// SCREEN values are measured against the whole screen and LOCAL values against a local area, in
/// pixels, normalized units, centimetres or inches.
/// </summary>
public enum TouchCoordSys
{
    SCREEN_PX,
    SCREEN_NORMALIZED,
    SCREEN_CM,
    SCREEN_INCH,
    LOCAL_PX,
    LOCAL_NORMALIZED,
    LOCAL_CM,
    LOCAL_INCH
}

/// <summary>
/// Top, Middle, Bottom, TopLeft, TopRight, MiddleLeft, MiddleRight, BottomLeft, BottomRight
/// </summary>
public enum TouchPosition
{
    Top,
    Middle,
    Bottom,

    TopLeft,
    TopRight,
    MiddleLeft,
    MiddleRight,
    BottomLeft,
    BottomRight
}
