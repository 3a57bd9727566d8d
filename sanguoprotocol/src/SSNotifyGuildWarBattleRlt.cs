/*
 * Protobuf message wrapping an SCNotifyGuildWarBattleRlt with guild_id_a and guild_id_b, plus the
 * uint guild_war_idx and round_idx.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSNotifyGuildWarBattleRlt
  {
    [ProtoMember(1)]
    public SCNotifyGuildWarBattleRlt battle_rlt_info;
    [ProtoMember(2)]
    public uint guild_id_a;
    [ProtoMember(3)]
    public uint guild_id_b;
    [ProtoMember(4)]
    public uint guild_war_idx;
    [ProtoMember(5)]
    public uint round_idx;
  }
}
