/*
 * Protobuf row of the type that SCYellowBattleActivityInfo.playerRecord lists: rank, name and
 * killed-warrior count, all required.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCYellowBattlePlayerRecord
  {
    [ProtoMember(1, IsRequired=true)]
    public int nRank;
    [ProtoMember(2, IsRequired=true)]
    public string sName;
    [ProtoMember(3, IsRequired=true)]
    public int nKilledWarriors;
  }
}
