/// <summary>
/// Game event types of the friend and equipment activity events, as EGameEvent numbers them.
/// </summary>
public enum GAME_EVENT
{
    EET_FinishEquipmentActivity = EGameEvent.GE_EQUIPMENT_ACTIVITY_RESULT,
    EET_RepeatEquipmentActivity = EGameEvent.GE_EQUIPMENT_ACTIVITY_REPEATRESULT,
    EET_FriendReqNotice = EGameEvent.GE_FriendReq,
    GT_FriendAddRet = EGameEvent.GE_FriendAdd,
    GT_FriendRemoveRet = EGameEvent.GE_FriendRemove,
    GT_FriendSendGift = EGameEvent.GE_FriendSendGift,
    GT_FriendReciveGift = EGameEvent.GE_FriendReciveGift,
    GT_SendFriendValue = EGameEvent.GE_FriendAddValue,
    GT_Fri_Req_State = EGameEvent.GE_FRIEND_REQ_WITH_RESP,
}
