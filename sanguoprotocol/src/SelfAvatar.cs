/*
 * Protobuf message with three optional ints: avatar icon, icon type and frame.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SelfAvatar
  {
    [ProtoMember(1)]
    public int iAvatarIcon;
    [ProtoMember(2)]
    public int iAvatarIconType;
    [ProtoMember(3)]
    public int iAvatarFrame;
  }
}
