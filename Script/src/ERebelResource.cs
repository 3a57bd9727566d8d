/// <summary>
/// Items within RG_REBEL_FATE_RESOUCE.
/// </summary>
public enum ERebelResource
{
    RESOURCE_SIEGE_TOKEN,
}
