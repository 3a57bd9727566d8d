/// <summary>
/// The last two refine results of one rune: each new result pushes the previous one to Last.
/// </summary>
public class RuneRefineInfo
{
    public int Guid;
    public stValuePair CurRefineData = new stValuePair();
    public stValuePair LastRefineData = new stValuePair();
    public bool CurSpecialEffect;
    public bool LastSpecialEffect;

    public RuneRefineInfo(int nGuid, int nKey)
    {
        Guid = nGuid;
    }

    public void SetRuneRefineData(int nKey, int nValue, bool bSpecialEffect)
    {
        LastRefineData = CurRefineData;
        LastSpecialEffect = CurSpecialEffect;
        CurRefineData = new stValuePair();
        CurRefineData.set(nKey, nValue);
        CurSpecialEffect = bSpecialEffect;
    }
}
