using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swipe2 repeats Swipe's members in the same order, so casting between them keeps the direction.
/// </summary>
public enum Swipe { None, Up, Down, Left, Right, UpLeft, UpRight, DownLeft, DownRight };
public enum Swipe2 { None, Up, Down, Left, Right, UpLeft, UpRight, DownLeft, DownRight };
