/// <summary>
/// Blessing message subtypes, from opening the panel, 0, to refreshing counts, 4.
/// </summary>
internal enum EMSGSubType {
	EMSGST_OpenPanel = 0,
	EMSGST_SendBlessing = 1,
	EMSGST_ReceiveBlessing = 2,
	EMSGST_UpdateBlessing = 3,
	EMSGST_RefreshCount = 4,
}
