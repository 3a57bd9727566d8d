/// <summary>
/// Which cards the card list shows.
/// </summary>
public enum ECardHideType
{
    ECHT_ShowOut,
}
