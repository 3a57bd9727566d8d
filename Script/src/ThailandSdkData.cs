/*
 * Thailand channel data. After the base defaults it sets its own server list, channel info and
 * character list URLs and version 2.5.1, which ResetAll may later override.
 */
using UnityEngine;

public class ThailandSdkData: SdkDataBase
{
    public ThailandSdkData(SdkSource channelType, SdkSource sdkType): base(channelType, sdkType)
    {
        ServerListUrl = "http://th.qualanor.com/info.php";

        ChannelInfoUrl = "http://th.qualanor.com/channelurlinfo.php";
        GetCharList = "http://th.qualanor.com/view_server_chars/get_char_list.php";

        Version = "2.5.1";
    }
}
