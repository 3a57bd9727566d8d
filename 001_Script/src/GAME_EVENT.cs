/// <summary>
/// Game event types of the friend and equipment activity events.
/// </summary>
public enum GAME_EVENT
{
    EET_FinishEquipmentActivity = 3001,
    EET_RepeatEquipmentActivity,
    EET_FriendReqNotice,
    GT_FriendAddRet,
    GT_FriendRemoveRet,
    GT_FriendSendGift,
    GT_FriendReciveGift,
    GT_SendFriendValue,
    GT_Fri_Req_State,
}
