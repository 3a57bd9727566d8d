using UnityEngine;

/// <summary>
/// Guild entry of the main screen; UNLOCK_ACTION_ID is the system id that opens the guild.
/// </summary>
public class TimingGuildScript : MonoBehaviour
{
    public const int UNLOCK_ACTION_ID = (int)EOpenSysID.Guild;
}
