/*
 * Protobuf message pairing a BattleData with a score and a bIsRead flag.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class TopArenaRecord
  {
    [ProtoMember(1)]
    public BattleData kBattleData;
    [ProtoMember(2)]
    public int iScore;
    [ProtoMember(3)]
    public bool bIsRead;
  }
}
