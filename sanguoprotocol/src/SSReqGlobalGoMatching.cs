/*
 * Protobuf message with an optional uint room_id and master_id.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSReqGlobalGoMatching
  {
    [ProtoMember(1)]
    public uint room_id;
    [ProtoMember(2)]
    public uint master_id;
  }
}
