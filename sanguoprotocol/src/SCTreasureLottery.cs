/*
 * Protobuf message with an operation type, an int list kItems, iLuckyPoint and a second int list
 * iItemPos; each list decodes as null when absent.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCTreasureLottery
  {
    [ProtoMember(1)]
    public int iOpType;
    [ProtoMember(2)]
    public List<int> kItems;
    [ProtoMember(3)]
    public int iLuckyPoint;
    [ProtoMember(4)]
    public List<int> iItemPos;
  }
}
