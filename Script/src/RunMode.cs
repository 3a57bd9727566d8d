/// <summary>
/// Run modes a battle record is replayed in by the record debugger; generating check data is the
/// library's verify mode.
/// </summary>
public enum RunMode
{
    RUNMODE_GEN_CHECKDATA = EDllRunMode.RM_VERIFY,
}
