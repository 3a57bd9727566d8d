/*
 * Protobuf message pairing an SCGlobalWarNotifyBuildingState payload with the all_players uint id
 * list.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSGlobalWarNotifyBuildingState
  {
    [ProtoMember(1)]
    public SCGlobalWarNotifyBuildingState building_state_info;
    [ProtoMember(2)]
    public List<uint> all_players;
  }
}
