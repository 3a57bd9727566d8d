/*
 * Protobuf message pairing an SCGlobalWarNotifyPlayerState payload with the all_players uint id
 * list.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSGlobalWarNotifyPlayerState
  {
    [ProtoMember(1)]
    public SCGlobalWarNotifyPlayerState player_state_info;
    [ProtoMember(2)]
    public List<uint> all_players;
  }
}
