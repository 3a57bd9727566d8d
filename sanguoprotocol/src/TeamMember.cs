/*
 * Protobuf message for a team member: a GlobalPlayer base, state and position ints, captain and
 * mercenary flags, and bTroop, which holds a PVPRegister message rather than a bool.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class TeamMember
  {
    [ProtoMember(1)]
    public GlobalPlayer kPlayerBase;
    [ProtoMember(2)]
    public int iState;
    [ProtoMember(3)]
    public int iPos;
    [ProtoMember(4)]
    public bool bIsCaptain;
    [ProtoMember(5)]
    public PVPRegister bTroop;
    [ProtoMember(6)]
    public bool isMercenary;
  }
}
