/*
 * Groups a KungfuPlayer, a KungfuRoom and two ints, kOnlineNumber and iTheme, as tags 1 through 4.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCKungfuInfo
    {
        [ProtoMember(1)]
        public KungfuPlayer kMySelf;
        [ProtoMember(2)]
        public KungfuRoom kRoom;
        [ProtoMember(3)]
        public int kOnlineNumber;
        [ProtoMember(4)]
        public int iTheme;
    }
}
