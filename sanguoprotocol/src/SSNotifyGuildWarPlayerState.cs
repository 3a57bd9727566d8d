/*
 * Protobuf message wrapping an SCNotifyGuildWarPlayerState with the two uint guild ids guild_id_a
 * and guild_id_b.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSNotifyGuildWarPlayerState
  {
    [ProtoMember(1)]
    public SCNotifyGuildWarPlayerState player_state_info;
    [ProtoMember(2)]
    public uint guild_id_a;
    [ProtoMember(3)]
    public uint guild_id_b;
  }
}
