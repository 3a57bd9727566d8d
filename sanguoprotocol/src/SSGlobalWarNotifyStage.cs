/*
 * Protobuf message pairing an SCGlobalWarNotifyStage payload with the all_players id list, plus
 * is_added, which is held as a uint rather than a bool.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSGlobalWarNotifyStage
  {
    [ProtoMember(1)]
    public SCGlobalWarNotifyStage global_war_stage_info;
    [ProtoMember(2)]
    public List<uint> all_players;
    [ProtoMember(3)]
    public uint is_added;
  }
}
