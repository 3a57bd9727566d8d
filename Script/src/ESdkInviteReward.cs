/// <summary>
/// Two codes, SIR_Share as 0 and SIR_Invite as 1.
/// </summary>
public enum ESdkInviteReward
{
    SIR_Share = 0,
    SIR_Invite,
}
