/// <summary>
/// One reward in a CRewardBoxData; nothing reads its content.
/// </summary>
public class CRewardData
{
}
