using UnityEngine;

public class DebugHelper
{
    /// <summary>
    /// Logs strMessage as an error when bCondition is false; the game goes on.
    /// </summary>
    public static void Assert(bool bCondition, string strMessage)
    {
        if (!bCondition)
        {
            Debug.LogError(strMessage);
        }
    }
}
