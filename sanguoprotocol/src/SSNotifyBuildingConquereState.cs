/*
 * Protobuf message wrapping an SCNotifyBuildingConquereState with two uint guild ids, guild_id_a
 * and guild_id_b.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSNotifyBuildingConquereState
  {
    [ProtoMember(1)]
    public SCNotifyBuildingConquereState conquere_info;
    [ProtoMember(2)]
    public uint guild_id_a;
    [ProtoMember(3)]
    public uint guild_id_b;
  }
}
