/*
 * Protobuf message of seven optional int slots: chief, forward, counsellor, assistant, maid,
 * weapon and training info; zero values are omitted when written.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SimpleTroop
  {
    [ProtoMember(1)]
    public int iChief;
    [ProtoMember(2)]
    public int iForward;
    [ProtoMember(3)]
    public int iCounsellor;
    [ProtoMember(4)]
    public int iAssistant;
    [ProtoMember(5)]
    public int iMaid;
    [ProtoMember(6)]
    public int iWeapon;
    [ProtoMember(7)]
    public int iTrainingInfo;
  }
}
