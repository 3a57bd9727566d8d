using UnityEngine;

/// <summary>
/// Display data of one piece of battle equipment (a trap) kept by SYSBattleSystem under the id
/// the battle library gave it.
/// </summary>
public class EquipInfo
{
    public int id;
    public int csvid;
    public float triggerRange;
    public float effectRange;
    public int lifeRound;
    public string model;
    public string modelLastedFx;
    public string modelTriggerFx;
    public Vector3 position;
    public string troopLastedFx;
    public string troopTriggerFx;
    public bool visible;
    public bool showTrapZi;
    public bool showTrapPrompt;
    public int circleType;
}
