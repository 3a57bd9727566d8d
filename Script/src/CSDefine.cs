public class CSDefine
{
    /// <summary>
    /// Cup-country office kinds; also row ids of CSVCupCountryOffice.
    /// </summary>
    public enum EFaction
    {
        EFaction_Association = 1,
        EFaction_General = 2,
    }
}
