/*
 * Protobuf entry with a required 32-bit nZhanli, narrower than the long nZhanli in
 * SCYellowBattleActivityInfo, and a name.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCYellowBattleOneNotice
  {
    [ProtoMember(1, IsRequired=true)]
    public int nZhanli;
    [ProtoMember(2, IsRequired=true)]
    public string sName;
  }
}
