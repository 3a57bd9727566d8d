/*
 * Protobuf message identifying a player, guild and server by optional uint ids.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSReqClearTiredLayer
  {
    [ProtoMember(1)]
    public uint player_id;
    [ProtoMember(2)]
    public uint guild_id;
    [ProtoMember(3)]
    public uint server_id;
  }
}
