/// <summary>
/// Holds a title and three attribute values as display strings, each defaulting to "0".
/// </summary>
public class CardAttrDetailInfo
{
    public string strTitle = string.Empty;
    public string strWuli = 0.ToString();
    public string strZhili = 0.ToString();
    public string strBingli = 0.ToString();
    public CardAttrDetailInfo() { }
}
