using UnityEngine;

public class marblelights : MonoBehaviour
{
    /// <summary>
    /// True until a database read clears it.
    /// </summary>
    public static bool waitForDB = true;
}
