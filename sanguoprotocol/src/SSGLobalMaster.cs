/*
 * Protobuf message carrying one optional uint field, master_id.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSGLobalMaster
  {
    [ProtoMember(1)]
    public uint master_id;
  }
}
