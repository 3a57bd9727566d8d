/*
 * Protobuf message with region and season ids plus the iNewBuyChance and iTotalChance counts, all
 * optional ints.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCTopteamBuyBetChance
  {
    [ProtoMember(1)]
    public int iRegionId;
    [ProtoMember(2)]
    public int iSeasonId;
    [ProtoMember(3)]
    public int iNewBuyChance;
    [ProtoMember(4)]
    public int iTotalChance;
  }
}
