/*
 * Protobuf message with a required nVersion and 64-bit nZhanli, plus an optional list of
 * SCYellowBattlePlayerRecord rows.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCYellowBattleActivityInfo
  {
    [ProtoMember(1, IsRequired=true)]
    public int nVersion;
    [ProtoMember(2, IsRequired=true)]
    public long nZhanli;
    [ProtoMember(3)]
    public List<SCYellowBattlePlayerRecord> playerRecord;
  }
}
