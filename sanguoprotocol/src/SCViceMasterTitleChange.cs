/*
 * Protobuf message carrying op_uid and new_title, both required, so both are serialized even when
 * zero.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCViceMasterTitleChange
  {
    [ProtoMember(1, IsRequired=true)]
    public uint op_uid;
    [ProtoMember(2, IsRequired=true)]
    public uint new_title;
  }
}
