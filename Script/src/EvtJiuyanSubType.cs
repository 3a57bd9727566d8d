/// <summary>
/// Kinds of banquet events (an event's sub type).
/// </summary>
public class EvtJiuyanSubType
{
    public const int evt_jiuyan_done = 0;
    public const int evt_jiuyan_red_pocket = 1;
    public const int evt_jiuyan_first_msg = 2;
}
