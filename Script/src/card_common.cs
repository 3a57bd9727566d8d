/// <summary>
/// Card kinds by CSVCard.nUncommon (Card.Common()); the NPC kind takes 1, a value EUncommonType
/// leaves free.
/// </summary>
public enum card_common
{
    card_common_npc = 1,
}
