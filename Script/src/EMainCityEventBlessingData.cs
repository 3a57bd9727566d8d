/// <summary>
/// Int slots run 0 to 3; string slots restart at 0, so PlayerName equals Pid.
/// </summary>
internal enum EMainCityEventBlessingData {
	EMCEBD_Int_Pid,
	EMCEBD_Int_SubEventType,
	EMCEBD_Int_SendIndex,
	EMCEBD_Int_DirtyFlag,
	EMCEBD_Str_PlayerName = 0,
	EMCEBD_Str_BlessingContent,
}
