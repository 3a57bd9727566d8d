namespace sanguoprotocol
{
	/// <summary>
	/// What a click on the festival red packet asks of the activity (CS_ACTIVITY_EVENT intparam[1]).
	/// </summary>
	public enum ClickType
	{
		CLICK_ACCEPT = 0,
	}
}
