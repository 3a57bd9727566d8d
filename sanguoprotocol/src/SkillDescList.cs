/*
 * Protobuf message wrapping a list of SkillDesc entries.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SkillDescList
  {
    [ProtoMember(1)]
    public List<SkillDesc> skillList;
  }
}
