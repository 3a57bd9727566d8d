/*
 * Protobuf message pairing an SCGlobalWarBattleFeed payload with the all_players uint id list.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSGlobalWarNotifyBattleFeed
  {
    [ProtoMember(1)]
    public SCGlobalWarBattleFeed feed_info;
    [ProtoMember(2)]
    public List<uint> all_players;
  }
}
