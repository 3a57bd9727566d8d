/*
 * Protobuf message with a prototype id, written even when zero because it is required, plus an
 * optional status int list.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCTuituRewardAsset
  {
    [ProtoMember(1, IsRequired=true)]
    public int prototype;
    [ProtoMember(2)]
    public List<int> status;
  }
}
