using UnityEngine;

/// <summary>
/// The commander of a warrior's group on the formation screen; it stands where it is placed.
/// </summary>
public class BOSSInBuzhen : UnitInBuzhen
{
    public BOSSInBuzhen(GameObject kGo, WarriorInBuzhen kGroup, int nIndex, EMiliType miliType)
        : base(kGo, kGroup, nIndex, miliType)
    {
    }
}
