/// <summary>
/// Training-camp values: the region id of an empty room seat, and the event parameter that
/// enters the troop battle.
/// </summary>
public class KUNGFU
{
    public const int NOT_IN_ROOM = 0;
    public const int ENTER_BUZHEN_BATTLE = 1;
}
