/// <summary>
/// Event types of the main-city blessing activity, requests and their answers.
/// </summary>
public enum ACT_EVENT
{
    AET_REQ_INFO,
    AET_ACK_INFO,
    AET_REQ_SEND_BLESS,
    AET_ACK_SEND_BLESS,
    AET_REQ_RECEIVE_BLESS,
    AET_ACK_RECEIVE_BLESS,
    AET_REQ_REFRESH,
    AET_ACK_REFRESH,
    AET_REQ_COUNT_INFO,
    AET_ACK_COUNT_INFO,
}
