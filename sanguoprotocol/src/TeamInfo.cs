/*
 * Protobuf message with a type, a list of OneTeam entries, an operation type, a BattleInfo, an
 * error code and a list of GlobalPlayer helpers.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class TeamInfo
  {
    [ProtoMember(1)]
    public int iType;
    [ProtoMember(2)]
    public List<OneTeam> kTeams;
    [ProtoMember(3)]
    public int iOpType;
    [ProtoMember(4)]
    public BattleInfo kBattleInfo;
    [ProtoMember(5)]
    public int iErrorCode;
    [ProtoMember(6)]
    public List<GlobalPlayer> kHelper;
  }
}
