/*
 * Protobuf message with a single optional uint master_id.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSGlobalCancelMatching
  {
    [ProtoMember(1)]
    public uint master_id;
  }
}
