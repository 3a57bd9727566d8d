// 队伍中的角色
public enum ETroopRoles
{
    /// <summary>
    /// TR_None is 0, and the roles after it take 1 through 6 in order.
    /// </summary>
    TR_None = 0,
    TR_Chief,
    TR_Forward,
    TR_Counsellor,
    TR_Maid,
    TR_Assistant,
    TR_MagicWeapon,
}
