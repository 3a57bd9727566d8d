/*
 * Protobuf message wrapping a single SCGuildWarBattleFeed in feed_info.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSNotifyGuildWarBattleFeed
  {
    [ProtoMember(1)]
    public SCGuildWarBattleFeed feed_info;
  }
}
