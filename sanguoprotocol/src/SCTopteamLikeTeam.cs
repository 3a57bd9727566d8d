/*
 * Protobuf message holding region and team ids with iLikeCount and iErrorCode; zero-valued fields
 * are not written.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCTopteamLikeTeam
  {
    [ProtoMember(1)]
    public int iRegionId;
    [ProtoMember(2)]
    public int iTeamId;
    [ProtoMember(3)]
    public int iLikeCount;
    [ProtoMember(4)]
    public int iErrorCode;
  }
}
