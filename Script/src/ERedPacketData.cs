/// <summary>
/// Two numberings: ERD_ID restarts at 0, so it equals ERD_BANQUET_ALL, and ERD_COUNT is 1.
/// </summary>
public enum ERedPacketData {
	ERD_BANQUET_ALL = 0, //宴请活动信息
	ERD_RedPacketNextTime = 1, //下次需要的数据
	ERD_ID = 0,
	ERD_COUNT,
	ERD_RED_NUM,
	ERD_CD_TIME,
	ERD_RedPacket_Picked,
	ERD_RedPacket_State_After_Click,
}
