using UnityEngine;

/// <summary>
/// One fighting spot of the guild war map: where the attacker and the defender stand. Ids count
/// from 1 within their road or city.
/// </summary>
public class BattlePair
{
    public int id;
    public Vector3 attack;
    public Vector3 defence;
}
