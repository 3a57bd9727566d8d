/// <summary>
/// Predicate over one MagicWeapon, giving a yes or no for each weapon.
/// </summary>
public interface IMagicWeaponFilter
{
    bool Filter(MagicWeapon weapon);
}
