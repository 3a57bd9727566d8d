/*
 * Protobuf message wrapping a single SCNotifyGuildWarStage in guild_war_stage_info.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSNotifyGuildWarStage
  {
    [ProtoMember(1)]
    public SCNotifyGuildWarStage guild_war_stage_info;
  }
}
