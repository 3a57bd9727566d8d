/*
 * Protobuf message with a required uint obtained_junling and a required visited_name string.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCVisitGuildMember
  {
    [ProtoMember(1, IsRequired=true)]
    public uint obtained_junling;
    [ProtoMember(2, IsRequired=true)]
    public string visited_name;
  }
}
