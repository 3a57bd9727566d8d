/// <summary>
/// NPC kinds.
/// </summary>
public enum NPCTYPE
{
    LEVEL,
}
