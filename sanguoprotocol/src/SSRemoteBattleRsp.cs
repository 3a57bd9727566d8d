/*
 * Protobuf response with the responding server id, a string battle id, attacker and defender ids,
 * iWinner, uiEndTime, the battle type and iRound.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSRemoteBattleRsp
  {
    [ProtoMember(1)]
    public int iRspServerId;
    [ProtoMember(2)]
    public string strBattleId;
    [ProtoMember(3)]
    public int iAttackId;
    [ProtoMember(4)]
    public int iDefenceId;
    [ProtoMember(5)]
    public int iWinner;
    [ProtoMember(6)]
    public uint uiEndTime;
    [ProtoMember(7)]
    public int iBattleType;
    [ProtoMember(8)]
    public int iRound;
  }
}
