/*
 * Channel data built on the base defaults. It sets its own server list, character info, client
 * log, battle record, cup team and character list URLs, plus version 1.0.0, and ResetAll may later
 * override them.
 */
using UnityEngine;

public class UsChineseSdkData : SdkDataBase
{

    public UsChineseSdkData(SdkSource channelType, SdkSource sdkType) : base(channelType, sdkType)
    {

        ServerListUrl = "http://cnus.qualanor.com/info.php";
        // CharInfo and ClientLogUrl end with a query parameter name, so callers append its value.
        CharInfo = "http://cnus.qualanor.com/view_server_chars/check_server_list.php?platform=";
        ClientLogUrl = "http://cnus.qualanor.com/php_stat/stat_input.php?stat_type=";
        BattleRecordUrl = "http://cnusp.qualanor.com/battlerecord.php";
        CupTeamUrl = "http://cnusp.qualanor.com/cupteam.php";
        GetCharList = "http://cnusp.qualanor.com/view_server_chars/get_char_list.php";
        Version = "1.0.0";

    }


}
