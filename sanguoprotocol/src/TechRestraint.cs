/*
 * Protobuf message with three required float ratios between the Qiang, Qi and Gong types, and
 * optional int levels for each.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class TechRestraint
  {
    [ProtoMember(1, IsRequired=true)]
    public float fQiangToQi;
    [ProtoMember(2, IsRequired=true)]
    public float fQiToGong;
    [ProtoMember(3, IsRequired=true)]
    public float fGongToQiang;
    [ProtoMember(4)]
    public int QiangLevel;
    [ProtoMember(5)]
    public int QiLevel;
    [ProtoMember(6)]
    public int GongLevel;
  }
}
