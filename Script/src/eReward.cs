/// <summary>
/// Reward kinds a recycled weapon gives back, as their ERewardType numbers (RT_WeaponItem,
/// RT_Blood, RG_PSKILL_EXP).
/// </summary>
public enum eReward
{
    Item = 32,
    Blood = 29,
    MagicSoul = 201,
}
