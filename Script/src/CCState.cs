/// <summary>
/// Cup-country season stages (the server's stage id).
/// </summary>
public enum CCState
{
    CC_T_STA_PRE,
    CC_T_STA_DEPLOYMENT,
    CC_STATE_FINAL_REWARD,
}
