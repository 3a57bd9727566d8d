/*
 * Protobuf message with a player id and destination x and z floats, all required, plus an optional
 * zhanLevel.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCViewPositionDiffData
  {
    [ProtoMember(1, IsRequired=true)]
    public int playerid;
    [ProtoMember(2, IsRequired=true)]
    public float destposx;
    [ProtoMember(3, IsRequired=true)]
    public float destposz;
    [ProtoMember(4)]
    public int zhanLevel;
  }
}
