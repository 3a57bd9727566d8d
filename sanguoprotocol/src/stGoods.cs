/*
 * Protobuf message with a goods type, a count and an int param list that decodes as null when
 * absent.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class stGoods
  {
    [ProtoMember(1)]
    public int goodType;
    [ProtoMember(2)]
    public int count;
    [ProtoMember(3)]
    public List<int> param;
  }
}
