/*
 * Protobuf message with required nFatigue and nKilledWarriors counts and an optional nLeftTime.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCYellowBattlePlayerInfo
  {
    [ProtoMember(1, IsRequired=true)]
    public int nFatigue;
    [ProtoMember(2, IsRequired=true)]
    public int nKilledWarriors;
    [ProtoMember(3)]
    public int nLeftTime;
  }
}
