/// <summary>
/// Game event types of the friend and equipment activity events, as EGameEvent numbers them.
/// </summary>
public enum GAME_EVENT
{
    EET_FinishEquipmentActivity = (int)EGameEvent.GE_EQUIPMENT_ACTIVITY_RESULT,
    EET_RepeatEquipmentActivity = (int)EGameEvent.GE_EQUIPMENT_ACTIVITY_REPEATRESULT,
    EET_FriendReqNotice = (int)EGameEvent.GE_FriendReq,
    GT_FriendAddRet = (int)EGameEvent.GE_FriendAdd,
    GT_FriendRemoveRet = (int)EGameEvent.GE_FriendRemove,
    GT_FriendSendGift = (int)EGameEvent.GE_FriendSendGift,
    GT_FriendReciveGift = (int)EGameEvent.GE_FriendReciveGift,
    GT_SendFriendValue = (int)EGameEvent.GE_FriendAddValue,
    GT_Fri_Req_State = (int)EGameEvent.GE_FRIEND_REQ_WITH_RESP,
}
