/*
 * Plain data record of five public fields, with no behavior.
 */
using UnityEngine;

public class DefendTroopInfo
{
    public int       nIndex;
    public int       nBattleType;
    public int       nUsingPlan;
    public int       nSyslimt;
    public string    strName;
}
