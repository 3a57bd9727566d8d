/// <summary>
/// System ids (see ELimitIndex) of the character screen's buttons.
/// </summary>
public enum ModuleID
{
    MID_Lucky_Name = 1004,
    MID_Social_Share = 1017,
    MID_Common_Head = 1030,
}
