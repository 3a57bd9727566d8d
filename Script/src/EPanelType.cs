public enum EPanelType {
	/// <summary>
	/// 1 means failed and 2 means success. 0 is not listed.
	/// </summary>
	EPT_Failed = 1, //!击败失败
	EPT_Sucess = 2, //!击败成功
}
