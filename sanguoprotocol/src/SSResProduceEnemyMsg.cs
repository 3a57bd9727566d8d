/*
 * Protobuf message with a target player id, fromGetSoul, a fromWin flag, an EnemyItem and the
 * target task id and level.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSResProduceEnemyMsg
  {
    [ProtoMember(1)]
    public int targetPlayerID;
    [ProtoMember(2)]
    public int fromGetSoul;
    /// <summary>
    /// Tag 3 is not used here; tags identify fields on the wire, so they must not be renumbered.
    /// </summary>
    [ProtoMember(4)]
    public bool fromWin;
    [ProtoMember(5)]
    public EnemyItem enemyInfo;
    [ProtoMember(6)]
    public int targetTaskId;
    [ProtoMember(7)]
    public int targetTaskLevel;
  }
}
