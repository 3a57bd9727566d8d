/*
 * Protobuf message for one warrior: csvcardid, ilevel, iLevelAdvance and iZhanli are required
 * ints, and kTroopInfo optionally nests a OneCard.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SPvPWarriorInfo
  {
    [ProtoMember(1, IsRequired=true)]
    public int csvcardid;
    [ProtoMember(2, IsRequired=true)]
    public int ilevel;
    [ProtoMember(3, IsRequired=true)]
    public int iLevelAdvance;
    [ProtoMember(4, IsRequired=true)]
    public int iZhanli;
    [ProtoMember(5)]
    public OneCard kTroopInfo;
  }
}
