/*
 * Protobuf message for one arena player: id, server, zhanli, score, show card, name and season,
 * plus a nested SelfAvatar holding icon and frame.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class TopArenaPlayer
  {
    [ProtoMember(1)]
    public int iPlayerId;
    [ProtoMember(2)]
    public int iServerId;
    [ProtoMember(3)]
    public int iZhanli;
    [ProtoMember(4)]
    public int iScore;
    [ProtoMember(5)]
    public int iShowCard;
    [ProtoMember(6)]
    public string strName;
    [ProtoMember(7)]
    public int iSeasonId;
    [ProtoMember(8)]
    public SelfAvatar avatarInfo;
  }
}
