namespace sanguoprotocol
{
	/// <summary>
	/// Kind of a chat-linked item (ChatItem.iType); the chat screen sends 1 for a card and 2 for a weapon.
	/// </summary>
	public enum item_type
	{
		TI_CARD = 1,
		TI_MAGICWEAPON = 2,
		TI_ITEM = 3,
	}
}
