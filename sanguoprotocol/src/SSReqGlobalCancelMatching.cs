/*
 * Protobuf message carrying one optional uint master_id.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSReqGlobalCancelMatching
  {
    [ProtoMember(1)]
    public uint master_id;
  }
}
