/*
 * Vietnam channel data. It replaces the base defaults with its own server list, battle record, cup
 * team and character list URLs and version 3.5.0, any of which ResetAll may later override.
 */
using UnityEngine;

public class VietnamSdkData : SdkDataBase
{
    public VietnamSdkData(SdkSource channelType, SdkSource sdkType) : base(channelType, sdkType)
    {
        ServerListUrl = "http://vn.qualanor.com/info.php";

        BattleRecordUrl = "http://vnp.qualanor.com/battlerecord.php";
        CupTeamUrl = "http://vnp.qualanor.com/cupteam.php";
        GetCharList = "http://vnp.qualanor.com/view_server_chars/get_char_list.php";

        Version = "3.5.0";
    }
}
