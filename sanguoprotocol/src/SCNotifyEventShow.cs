/*
 * Two required unsigned values, event_show and status, written even when they are zero.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCNotifyEventShow
    {
        [ProtoMember(1, IsRequired=true)]
        public uint event_show;
        [ProtoMember(2, IsRequired=true)]
        public uint status;
    }
}
