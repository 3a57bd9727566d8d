/// <summary>
/// A date room seat's state.
/// </summary>
public enum EDateRoomState
{
    ES_Strict,
}
