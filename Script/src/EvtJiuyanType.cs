/// <summary>
/// Banquet requests sent to the server.
/// </summary>
public class EvtJiuyanType
{
    public const int evt_jiuyan_first_msg = 0;
    public const int evt_jiuyan_done = 1;
}
