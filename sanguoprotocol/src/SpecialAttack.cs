/*
 * Protobuf message holding a list of nested Item entries, each with a required fForce and fRadius
 * float.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SpecialAttack
  {
    [ProtoMember(1)]
    public List<SpecialAttack.Item> items;
    [ProtoContract]
    public class Item
    {
      [ProtoMember(1, IsRequired=true)]
      public float fForce;
      [ProtoMember(2, IsRequired=true)]
      public float fRadius;
    }
  }
}
