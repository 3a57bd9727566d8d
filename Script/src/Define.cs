public class Define
{
    /// <summary>
    /// Fields of one focused cup-country event in the server's flat list; FEIsPassed is the
    /// number of fields per event.
    /// </summary>
    public enum FOCUSEVENTKNOW
    {
        EventId,
        Know,
        Culmination,
        FEIsPassed,
    }

    public enum EVENTTYPE
    {
        ZHANRNEUTRAL = 1,
    }

    public enum CULMINATION
    {
        CULMINATIONHIGH = 1,
    }

    public enum KNOW
    {
        KNOW_YES = 1,
    }

    public enum RID_Battle_Tip
    {
        BT_SHARE_INFO,
    }
}
