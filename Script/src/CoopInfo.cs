/// <summary>
/// Plain data record for a coop's id, name and bonus value.
/// </summary>
public class CoopInfo
{
	public int nCoopID;
	public string strCoopName;
	public double fCoopBonus;
}
