/*
 * Protobuf request naming the requesting server, attacker and defender ids, a float coefficient
 * for each side, a battle type and a list of strTroop strings.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSRemoteBattleReq
  {
    /// <summary>
    /// Tags, not declaration order, identify fields on the wire; iAttackId is tag 2 here but tag 3
    /// in SSRemoteBattleRsp.
    /// </summary>
    [ProtoMember(1)]
    public int iReqServerId;
    [ProtoMember(2)]
    public int iAttackId;
    [ProtoMember(3)]
    public int iDefenceId;
    [ProtoMember(4)]
    public float fAttackCoef;
    [ProtoMember(5)]
    public float fDefenceCoef;
    [ProtoMember(6)]
    public int iBattleType;
    [ProtoMember(7)]
    public List<string> strTroop;
  }
}
