/*
 * Protobuf message bundling a GuildWarPairNode, a BuildingStateNode and lists of
 * BuildingPlayerNode and BuildingBattlePairNode entries; nested fields stay null when absent.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCViewBuilding
  {
    [ProtoMember(1)]
    public GuildWarPairNode pair_info;
    [ProtoMember(2)]
    public BuildingStateNode building_state;
    [ProtoMember(3)]
    public List<BuildingPlayerNode> all_players;
    [ProtoMember(4)]
    public List<BuildingBattlePairNode> battle_pairs;
  }
}
