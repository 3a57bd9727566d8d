/*
 * Protobuf message pairing a uint guild_war_idx with a list of GuildWarGuildRanking entries.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSNotifyGuildWarRanking
  {
    [ProtoMember(1)]
    public uint guild_war_idx;
    [ProtoMember(2)]
    public List<GuildWarGuildRanking> ranking_info;
  }
}
