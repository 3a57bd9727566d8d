/*
 * Protobuf message with one required uint open_flag, written even when zero.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSGlobalWarNotifyOpenFlag
  {
    [ProtoMember(1, IsRequired=true)]
    public uint open_flag;
  }
}
