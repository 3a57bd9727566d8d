/*
 * Protobuf message with an optional count and book id.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class TrainingBookData
  {
    [ProtoMember(1)]
    public int iCount;
    [ProtoMember(2)]
    public int iBookID;
  }
}
