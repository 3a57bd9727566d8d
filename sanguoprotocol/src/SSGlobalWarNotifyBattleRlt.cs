/*
 * Protobuf message wrapping an SCGlobalWarNotifyBattleRlt, with separate
 * GlobalWarPlayerBattleRltNode lists for win_players and lose_players and uint scores for each
 * side.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSGlobalWarNotifyBattleRlt
  {
    [ProtoMember(1)]
    public SCGlobalWarNotifyBattleRlt battle_rlt_info;
    [ProtoMember(2)]
    public List<GlobalWarPlayerBattleRltNode> win_players;
    [ProtoMember(3)]
    public List<GlobalWarPlayerBattleRltNode> lose_players;
    [ProtoMember(4)]
    public uint winner_score;
    [ProtoMember(5)]
    public uint loser_score;
  }
}
