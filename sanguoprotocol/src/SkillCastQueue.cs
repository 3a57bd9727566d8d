/*
 * Protobuf message holding a list of nested Item entries describing skill casts.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SkillCastQueue
  {
    [ProtoMember(1)]
    public List<SkillCastQueue.Item> items;
    /// <summary>
    /// Each cast records the caster GID, skill id, cast frame and side as required ints, so zeros
    /// are still written.
    /// </summary>
    [ProtoContract]
    public class Item
    {
      [ProtoMember(1, IsRequired=true)]
      public int casterGID;
      [ProtoMember(2, IsRequired=true)]
      public int skillID;
      [ProtoMember(3, IsRequired=true)]
      public int castFrame;
      [ProtoMember(4, IsRequired=true)]
      public int side;
    }
  }
}
