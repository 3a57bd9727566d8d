/// <summary>
/// One card change as the server's card sync event lays it out.
/// </summary>
public class SyncInfo
{
    public ECardOperation eOperation;
    public int nGuid;
    public int nCsvId;
    public int nLevel;
    public int nAdvLevel;
    public int nIndex;
    public int nValue;
}
