/*
 * Sends error text to Unity's console as an error entry.
 */
using UnityEngine;

public class LogModule
{
    public static void ErrorLog(string strLog)
    {
        Debug.LogError(strLog);
    }
}
