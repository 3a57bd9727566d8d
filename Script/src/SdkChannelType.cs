/// <summary>
/// Channel ranges by SdkSource value: the CN channels are the Android block, whose SDKs take
/// CnAndroidSdkEnterGame.
/// </summary>
public static class SdkChannelType
{
    public const SdkSource BEGIN_CN_CHANNEL = SdkSource.Android_Official;
    public const SdkSource MAX_CN_CHANNEL = SdkSource.Android_Cn_Max;
}
