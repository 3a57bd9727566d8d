/*
 * Protobuf message holding a required nVersion and a list of SCYellowBattleOneNotice entries.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCYellowBattleNotices
  {
    [ProtoMember(1, IsRequired=true)]
    public int nVersion;
    [ProtoMember(2)]
    public List<SCYellowBattleOneNotice> kNotice;
  }
}
