/*
 * Plain data record pairing a battle buff type with two integer parameters.
 */
using UnityEngine;

public class BattleBuff
{
    public EBattleBuffType eType;
	public int nParam1;
	public int nParam2;
}
