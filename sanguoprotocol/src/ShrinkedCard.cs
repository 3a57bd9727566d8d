/*
 * Protobuf message describing a card by csv id, level and advance level, all required ints.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class ShrinkedCard
  {
    [ProtoMember(1, IsRequired=true)]
    public int iCardCSVId;
    [ProtoMember(2, IsRequired=true)]
    public int iCardLvl;
    [ProtoMember(3, IsRequired=true)]
    public int iCardAdvLvl;
  }
}
