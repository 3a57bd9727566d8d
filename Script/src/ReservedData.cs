/// <summary>
/// Codes 0 to 4 for the 32-bit reserved data kind, and code 0 for the 64-bit kind.
/// </summary>
public enum EReservedData32Type
{
    RDT32_Zhanli_Max = 0,
    RDT32_Indentify_Flag,
    RDT32_Evalute_Flag,
    RDT32_Invite_Flag,
    RDT32_Challenge_Toggle_Flag,
}

public enum EReservedData64Type
{
    RDT64_Logout_Time = 0,
}
