/*
 * Protobuf message with an optional uint player_id and kick_off_time.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSNotifyGlobalWarEnterAutoState
  {
    [ProtoMember(1)]
    public uint player_id;
    [ProtoMember(2)]
    public uint kick_off_time;
  }
}
