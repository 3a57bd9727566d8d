/*
 * Protobuf message reporting blood and card_soul amounts, an is_crit value held as a uint, the
 * card_guids list and 64-bit global totals.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCTransferCardToBlood
  {
    [ProtoMember(1)]
    public uint blood;
    [ProtoMember(2)]
    public uint card_soul;
    [ProtoMember(3)]
    public uint is_crit;
    /// <summary>
    /// The field has no initializer, so it stays null after decoding when no guids were sent.
    /// </summary>
    [ProtoMember(4)]
    public List<uint> card_guids;
    [ProtoMember(5)]
    public ulong global_blood;
    [ProtoMember(6)]
    public ulong global_card_soul;
  }
}
